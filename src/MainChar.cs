/*
 * Drives a thrown, gliding character through a state machine: READY drops it to the ground, WAIT
 * waits for a press on it, THROW drags it with the pointer, and release launches it into FLY,
 * which can fall into STALL and ends in BREAKDOWN on ground contact. Update does pointer picking,
 * runs the handler for the current state and then UpdateSpeed, which steers, spends energy and
 * applies timed boosts. FixedUpdate integrates distance and altitude from the rigidbody velocity.
 * Collisions arrive through NotifyTrigger, either directly or from the child collider script, and
 * either set wasBreakDown or arm boosts in accDuration. Upgrade values loaded in Start scale
 * energy, boosts, launch speed and scoring.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class MainChar : MonoBehaviour
{
	/// <summary>
	/// Values held in state and dispatched by the switch in Update; IsFlyingState treats FLY and
	/// STALL together.
	/// </summary>
	public const int STATE_READY   = 0;
	public const int STATE_WAIT    = 1;
	public const int STATE_THROW   = 2;
	public const int STATE_FLY     = 3;
	public const int STATE_STALL   = 4;
	public const int STATE_BREAKDOWN = 5;
	public const int STATE_TEACH   = 6;
	
	/// <summary>
	/// Indexes into accDuration, one slot per boost kind; ACC_TYPE_NUM sizes that array and bounds
	/// the reset loops.
	/// </summary>
	const int ACC_TYPE_GRAVITY        = 0;
	const int ACC_TYPE_AIR_RESISRANCE = 1;
	const int ACC_TYPE_ENGINE         = 2;
	const int ACC_TYPE_WINDMILL       = 3;
	const int ACC_TYPE_STAR           = 4;
	const int ACC_TYPE_BIRD           = 5;
	const int ACC_TYPE_BUTTERFLY      = 6;
	const int ACC_TYPE_WIND = 7;
	const int ACC_TYPE_STORM = 8;
	static int ACC_TYPE_NUM           = 9;
	
	/// <summary>
	/// Indexes into the audioPlayer array that InitSFX builds in audioClip order, so the clip order
	/// must follow these values.
	/// </summary>
	const int SFX_INDEX_BIRD          = 0;
	const int SFX_INDEX_STAR          = 1;
	const int SFX_INDEX_BREAKDOWN     = 2;
	
	//acceleration value
	public float ACC_VALUE_GRAVITY        = -4.9f;
	/// <summary>
	/// Engine, star, bird and butterfly values are added along the nose direction on each Update
	/// while their slot is active; the windmill value is scaled by the share of its duration that
	/// remains.
	/// </summary>
	public float ACC_VALUE_AIR_RESISRANCE = 0.1f;
	public float ACC_VALUE_ENGINE         = 3.0f;
	public float ACC_VALUE_WINDMILL       = 5.0f;
	public float ACC_VALUE_STAR           = 4.0f;
	public float ACC_VALUE_BIRD           = 4.0f;
	public float ACC_VALUE_BUTTERFLY      = 4.0f;
	public float ACC_VALUE_WIND =5.0f;
	public float ACC_VALUE_STROM =10.0f;
	//acceleration duration
	public float ACC_DURATION_WINDMILL    = 0.5f;
	public float ACC_DURATION_STAR        = 0.5f;
	public float ACC_DURATION_BIRD        = 0.5f;
	public float ACC_DURATION_BUTTERFLY   = 0.5f;
	//energe base value
	public float ENERGY_BASE_VALUE = 500.0f;
	
	/// <summary>
	/// Each entry needs a SmoothFollwInRange component, which SetCameraActive unlocks at launch.
	/// </summary>
	public Camera[] needUnLoackCamera;  //camera which would follow this char
	public GameObject gameOverCamera;   //gameover camera
	public AudioClip[] audioClip;
	public GameObject audioObject;
	
	private RaycastHit myHit = new RaycastHit();    //hit the object with touch in camera
	private Animation  myCatAnim;       //use animation clip for animation playing
	private int        myAnimIndex;     //current animation index(name is in ANIMATION_NAME)
	private static string[] ANIMATION_NAME = {"stand", "start", "flying", "breakdown"};  //animation clip name
	private Ray        myRay;           //when hit, fire a ray in camera direction
	/// <summary>
	/// Starts at -1, which matches no case in the Update switch until Start sets READY.
	/// </summary>
	private int        state = -1;      //animation state
	private bool       isMouseOn;       //if mouse is down on maincharactor
	
	private Vector3    mousePosition;   //mouse position in world
	private Vector3    mouseLastPos;    //cache for mouse position in last frame
	/// <summary>
	/// Holds the last nonzero per-frame drag movement during THROW; InitFlightData turns it into
	/// the launch velocity.
	/// </summary>
	private Vector3    mouseDeltaPos;   //vector for tho track mouse movement
	
	private Transform  myCatTrans;      //tranform of maincharactor,its animation
	private Transform  myColliderTrans; //tranform of collider object
	/// <summary>
	/// Z is captured in Start and reimposed on every Update, so dragging and physics cannot move
	/// the character off its plane.
	/// </summary>
	private float      myPosZ;          //z value of maincharactor position
	
	/// <summary>
	/// Remaining time per boost type. Float defaults make every slot 0 at first, which the &gt;= 0
	/// checks count as active until its first decrement. Writing -0.1 switches a slot off.
	/// </summary>
	private float[]    accDuration = new float[ACC_TYPE_NUM];  //current type of acceleration doration
	
	/* -- flight data -- */
	private float      myStarNum;       //number of stars maincharactor touched
	private float      myBirdNum;       //number of birds maincharactor touched
	/// <summary>
	/// Distance and altitude are in world units, integrated in FixedUpdate; the displays divide
	/// them by 50.
	/// </summary>
	private float      myFlyingDistance;    //flying distance
	private float      myFlyingAltitude;    //flying altitude
	private float      myScore;         //total score
	/* -- flight data end -- */
	
	private bool       hasControlled;
	
	/* -- upgrading perks --*/
	private float      myEnergyValue;      //current energe value of maincharactor
	/// <summary>
	/// Upgrade values read from the profile in Start; most are used as fractions, as in (1 - value)
	/// or (1 + value).
	/// </summary>
	private float      myEnergyValueMax;   //max energe value of maincharactor
	private float      myEnergyRDValue;    //engery reduce value
	private float      myEnergyRAValue;    //engery reduce value after accleration
	private float      myEnergyAdd;        //engery add value
	private float      myAcclerationTimeAddAll;    //all type of acceleration time add
	private float      myAcclerationTimeAddBird;   //bird acceleration time add
	private float      myStartSpeedAdd;    //start speed add
	private float      myStarColletorRange;    //collector range add
	private float      myStarAddScore;     //additional star score
	private float      myWindmillForceAdd; //windmill force add
	private float		myRisisForceReduce; //resisrance force reduce
	/// <summary>
	/// Set by ground contact in NotifyTrigger and cleared by the READY, FLY and STALL handlers as
	/// they change state; while it is set, the pickup cases in NotifyTrigger do nothing.
	/// </summary>
	private bool		wasBreakDown;
	/* -- upgrading perks end --*/
	
	/* -- control flags -- */
	private bool       drawAccEff;             //flag for drawing particle effect of acceleration
	/// <summary>
	/// Steering requests set by keys, tilt or SetController; UpdateSpeed clears them after each FLY
	/// step.
	/// </summary>
	private bool       isUp;                   //up
	private bool       isDown;                 //down
	
	/* -- gameplay objects -- */
	private ParticleSystem[] myAccEff;         //all childs of cateff object
	
	private ShockController myShockController; //object which controls main camera shock
	
	private AudioSource[] audioPlayer;

	/* -- ui display -- */
	private UISlider   myEnergyDisplay;  //engery display
	private UILabel    mySpeedDisplay;   //speed display
	private UILabel    myDistanceDisplay;//distance display
	private UILabel    myAltitudeDisplay;//altitude display
	
	private UILabel    myGameOverDistance; //gameover distance display
	private UILabel    myGameOverBird;     //gameover bird display
	private UILabel    myGameOverStar;     //gameover distance display
	private UILabel    myGameOverScore;    //gameover score display

	/// <summary>
	/// Sets up global data and finds child objects. Objects named maincharactor, collider and
	/// cateff must exist under this transform, and the main camera must carry a ShockController.
	/// </summary>
	void Awake()
	{
		GlobalManager.Init();
		GlobalManager.InitRecordStore();
		GlobalManager.SetProfileIndex(0);
		// The button-control option being zero makes steering come from SetController instead of
		// device tilt.
		hasControlled = GlobalManager.GetSysOption(GlobalManager.RS_OPTION_KEY_BUTTON_CONTROL) == 0;
		
		myCatTrans = transform.FindChild("maincharactor");
		myCatAnim = GameObject.Find("maincharactor").animation;
		myColliderTrans = transform.FindChild("collider");
		myShockController = Camera.mainCamera.transform.GetComponent<ShockController>();
		Transform catEff = transform.FindChild("maincharactor").FindChild("cateff");
		// One particle system per child of cateff; they are switched together by drawAccEff at the
		// end of Update.
		myAccEff = new ParticleSystem[catEff.childCount];
		int accEffIndex = 0;
		foreach(Transform child in catEff)
		{
			myAccEff[accEffIndex++] = child.GetComponent<ParticleSystem>();
		}
		
		InitSFX();
				
	}
	
	// Use this for initialization
	void Start ()
	{		
		state = STATE_READY;
		myPosZ = transform.position.z;

		// Each perk follows the same pattern: the level stored in the profile picks a value
		// through GetUpgradeValue.
		int index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_ENERGY_LV);
		// Energy scales the base value: an upgrade value of 2 gives 500 * 2 = 1000 energy, which
		// is also the cap that Food refills to.
		myEnergyValue = ENERGY_BASE_VALUE * GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_ENERGY_LV, index);
		myEnergyValueMax = myEnergyValue;
		
		index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_ENERGY_REDUCE_DIR);
		myEnergyRDValue = GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_ENERGY_REDUCE_DIR, index);
		
		index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_ENERGY_REDUCE_ALL);
		myEnergyRAValue = GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_ENERGY_REDUCE_ALL, index);
		
		index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_ENERGY_ADDITION_LV);
		// Food refill is a share of the max, so a value of 0.2 on 1000 energy restores 200.
		myEnergyAdd = myEnergyValueMax * GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_ENERGY_ADDITION_LV, index);
		
		index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_ACC_ADD_TIME_ALL);
		myAcclerationTimeAddAll = GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_ACC_ADD_TIME_ALL, index);
		
		index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_ACC_ADD_TIME_BIRD);
		myAcclerationTimeAddBird = GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_ACC_ADD_TIME_BIRD, index);
		
		index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_VELOCITY_ADD_START);
		myStartSpeedAdd = GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_VELOCITY_ADD_START, index);
		
		index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_STAR_COLLECTOR);
		// Collector range is measured in camera half-heights, as orthographicSize times the
		// upgrade value.
		myStarColletorRange = Camera.mainCamera.orthographicSize * GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_STAR_COLLECTOR, index);
		
		index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_STAR_ADD_SCORE);
		myStarAddScore = GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_STAR_ADD_SCORE, index);
		
		index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_WINDMILL_ADD_POWER);
		myWindmillForceAdd = GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_WINDMILL_ADD_POWER, index);
				
		index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_RISISRANCE_REDUCE);
		myRisisForceReduce = GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_RISISRANCE_REDUCE, index);
		
		// myAnimIndex is still 0 here, so the first clip in ANIMATION_NAME plays.
		myCatAnim.animation.Play(ANIMATION_NAME[myAnimIndex], AnimationPlayMode.Stop);
		
		/* -- refresh energe bar display -- */
		index = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_ENERGY_LV);
		GameObject energyBar = GameObject.Find("EnergyBar");
		// The bar widens with the energy upgrade: a value of 2 gives an x scale of 2 * 0.25 + 1 =
		// 1.5.
		energyBar.transform.localScale = new Vector3(GlobalManager.GetUpgradeValue(GlobalManager.RS_PROFILE_KEY_ENERGY_LV, index) * 0.25f + 1, 1, 1);
		myEnergyDisplay = energyBar.GetComponent<UISlider>();
		/* -- refresh energe bar display over -- */
		GameObject display = GameObject.Find("DisplaySpeed");
		mySpeedDisplay = display.GetComponent<UILabel>();
		display = GameObject.Find("DisplayDistance");
		myDistanceDisplay = display.GetComponent<UILabel>();
		display = GameObject.Find("DisplayAltitude");
		myAltitudeDisplay = display.GetComponent<UILabel>();
		
		myFlyingAltitude = transform.position.y;
		
		// The game-over camera stays hidden until a ground hit in FLY or STALL switches it on.
		gameOverCamera.active = false;
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		// Any time scale other than 1, such as 0 while paused, freezes all input, state and speed
		// updates.
		if(Time.timeScale != 1)
			return;
		
		drawAccEff = false;
		isMouseOn = false;
		
		// Picking runs only outside FLY. It casts from the pointer's world point along +z and
		// compares the hit collider's name with this object's name.
		if(state != STATE_FLY)
		{
			mousePosition = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
			myRay = new Ray(mousePosition, Vector3.forward);
			
			if(Physics.Raycast(myRay.origin, myRay.direction, out myHit, 1000))
			{
				if(myHit.collider.name.CompareTo(gameObject.name) == 0)
				{
					isMouseOn = true;
				}
			}
		}
		
		switch(state)
		{
		case STATE_READY:UpdateStateReady();break;
		case STATE_WAIT:UpdateStateWait();break;
		case STATE_THROW:UpdateStateThrow();break;
		case STATE_FLY:UpdateStateFly();break;
		case STATE_STALL:UpdateStateStall();break;
		case STATE_BREAKDOWN:UpdateStateBreakDown();break;
		case STATE_TEACH:break;
		}
		
		// Stored after the state handler, so that next frame's mousePosition minus this value
		// gives the drag movement between frames.
		mouseLastPos = mousePosition;
		// Clamps x and y to zero or above and pins z to myPosZ.
		transform.position = new Vector3(transform.position.x < 0 ? 0 :transform.position.x, transform.position.y < 0 ? 0 : transform.position.y ,myPosZ);
		
		if(Input.touchCount > 0)
			Debug.Log("touch info :" + Input.GetTouch(0) + " || " + Input.GetTouch(0).phase + " || " + Input.GetTouch(0).position);
		
		// UpdateSpeed runs after the state handler, so steering flags set there are used and
		// cleared in the same frame.
		UpdateSpeed();
		
		SetEnergyDisplay();
		SetSpeedDisplay();
		SetDistanceDisplay();
		SetAltitudeDisplay();
		
		if(drawAccEff)
		{
			for(int i = 0; i < myAccEff.Length; i++)
			{
				myAccEff[i].enableEmission = true;
			}
		}
		else
		{
			for(int i = 0; i < myAccEff.Length; i++)
			{
				myAccEff[i].enableEmission = false;
			}
		}
	}
	
	void FixedUpdate()
	{
		if(Time.timeScale != 1)
			return;
		
		// Integrates the rigidbody velocity over each physics step; leftward motion lowers the
		// distance, and ground hits and BREAKDOWN reset altitude to 0.
		myFlyingDistance += rigidbody.velocity.x * Time.fixedDeltaTime;
		myFlyingAltitude += rigidbody.velocity.y * Time.fixedDeltaTime;
	}
	
	void LateUpdate()
	{
	}
	
	void Reset()
	{
	}
	/* -- state and flight contorl  --*/
	void UpdateStateReady()
	{
		// Set by the first Ground hit while READY, which moves the character on to waiting for a
		// press.
		if(wasBreakDown == true)
		{
			wasBreakDown = false;
			state = STATE_WAIT;
		}
	}
	
	void UpdateStateWait()
	{
		// A touch that begins on the character, or a left mouse press on it, starts dragging.
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				if(isMouseOn)
					state = STATE_THROW;
			}
		}
		else if(Input.GetMouseButtonDown(0))
		{
			
			if(isMouseOn)
			{
				state = STATE_THROW;
			}
		}
	}
	
	void UpdateStateThrow()
	{
		//move
		if(Input.touchCount > 0)
		{
			// While held, the character follows the pointer by the per-frame delta; any touch
			// phase other than Moved or Stationary counts as release and launches it.
			if(Input.GetTouch(0).phase == TouchPhase.Moved
				|| Input.GetTouch(0).phase == TouchPhase.Stationary)
			{
				Vector3 deltaMove = mousePosition - mouseLastPos;
				// Zero deltas are skipped, so holding still just before release does not erase the
				// launch direction.
				if(deltaMove != Vector3.zero)
				{
					mouseDeltaPos = deltaMove;
				}
				transform.Translate(new Vector3(deltaMove.x, deltaMove.y, myPosZ));
			}
			else //let go
			{
				// Launch order: velocity from the last drag delta, then FLY, then camera unlock
				// and the start animation.
				InitFlightData();
				state = STATE_FLY;
				SetCameraActive();
				myAnimIndex = 1; //start
				myCatAnim.animation.Play(ANIMATION_NAME[myAnimIndex], AnimationPlayMode.Stop);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			//throw
			InitFlightData();
			state = STATE_FLY;
			SetCameraActive();
			myAnimIndex = 1; //start
			myCatAnim.animation.Play(ANIMATION_NAME[myAnimIndex], AnimationPlayMode.Stop);
		}
		else //drawing
		{
			Vector3 deltaMove = mousePosition - mouseLastPos;
			if(deltaMove != Vector3.zero)
			{
				mouseDeltaPos = deltaMove;
			}
			transform.Translate(new Vector3(deltaMove.x, deltaMove.y, myPosZ));
		}
	}
	
	void UpdateStateFly()
	{
		// A ground hit ends the flight: the game-over camera is shown and the score is totalled
		// once, because the flag is cleared and the state leaves FLY.
		if(wasBreakDown == true)
		{
			state = STATE_BREAKDOWN;
			wasBreakDown = false;
			gameOverCamera.active = true;
			
			CalculateScore();
			SetGameOverDisplay();
		}
		else if(myEnergyValue > 0)
		{
        	// Editor keys: Space fires the engine, and A and D steer up and down.
        	if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        	{
            	if(Input.GetKey(KeyCode.Space))
            	{
                	SetEnginge();
            	}
            
            	if(myEnergyValue > 0 && Input.GetKey(KeyCode.A))
            	{
                	isUp = true;
                	isDown = false;
           		}
           		else if(myEnergyValue > 0 && Input.GetKey(KeyCode.D))
           		{
                	isUp = false;
                	isDown = true;
            	}
        	}
        	
        	/// for mobile 
        	if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        	{
            	// Tilt steers only when not in button mode; a y reading between -0.3 and 0.3 sets
            	// no flag, so there is no turn that frame.
            	if(! hasControlled)
            	{
                	if(myEnergyValue > 0 && Input.acceleration.y > 0.3)
                	{                    
                    	isUp = true;
                    	isDown = false;
                	}
                	else if(myEnergyValue > 0 && Input.acceleration.y < -0.3)
                	{                    
                    	isUp = false;
                    	isDown = true;
               		}
            	}
        	}
		}
	}
	
	void UpdateStateStall()
	{
		// Stall allows only the editor engine key and no steering; a ground hit ends it the same
		// way as in FLY.
		if(wasBreakDown == true)
		{
			state = STATE_BREAKDOWN;
			wasBreakDown = false;
			gameOverCamera.active = true;
			
			CalculateScore();
			SetGameOverDisplay();
		}
		else if(myEnergyValue > 0)
		{
        	if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        	{
            	if(Input.GetKey(KeyCode.Space))
            	{
                	SetEnginge();
            	}
        	}
		}
	}
	
	void UpdateStateBreakDown()
	{
		// Repeated every frame in BREAKDOWN; UpdateSpeed returns early in this state, so the zero
		// velocity holds.
		rigidbody.velocity = Vector3.zero;
			
		for(int i = 0; i < ACC_TYPE_NUM; i++)
		{
			accDuration[i] = -0.1f;
		}
		
		myFlyingAltitude = 0;
	}
	
	/* -- Control functions -- */
	public void SetController(bool isLeft, bool isRight)
	{
		// Works only in button mode and only with energy left. The flags last one UpdateSpeed
		// step, so the caller must repeat this every frame to keep turning.
		if(hasControlled == true && myEnergyValue > 0)
		{
			isUp = isLeft;
			isDown = isRight;
		}
		else
		{
			isUp = false;
			isDown = false;
		}
	}
	
	public void SetEnginge()
	{
		if(myEnergyValue > 0)
		{
			// Arms the engine at 0, which the >= 0 check treats as active for one step.
			// UpdateSpeed then drops it below zero (0 - 0.02 with a 0.02 s step and no perk), so
			// the engine must be requested every frame.
			AddAcceleration(ACC_TYPE_ENGINE, 0f);
		}
	}
	
	//init rigidbody and rotation 
	void InitFlightData()
	{
		float velocityX  = 0;
		float velocityY  = 0;
		
		// Example: a last drag delta of (3, 4) with a start-speed perk of 0.5 gives (3*2*1.5,
		// 4*2*1.5) = (9, 12) and a nose angle of atan2(12, 9) = 53.1 degrees.
		velocityX = mouseDeltaPos.x * 2 * (1 + myStartSpeedAdd);
		velocityY = mouseDeltaPos.y * 2 * (1 + myStartSpeedAdd);
		
		// Flipping a leftward throw keeps the flight moving right while keeping its vertical part.
		if(velocityX < 0 )
			velocityX *= -1;
		
		rigidbody.velocity = new Vector3(velocityX, velocityY, 0);
		myCatTrans.localRotation = Quaternion.Euler(0 , 0 , Mathf.Atan2(velocityY, velocityX) * 180 / Mathf.PI);
		
		myFlyingAltitude = transform.position.y;
	}
	
	void OnCollisionEnter(Collision col)
	{
		NotifyTrigger(col.collider);
	}
	
	public void NotifyTrigger(Collider c)
	{
		Debug.Log("NotifyCollision name=" + c.name);
		// Pickups are matched by the spawned objects' names, so renaming a prefab stops its case
		// from matching.
		switch(c.name)
		{
		case "Ground": 
			// While READY, the first ground contact stops the drop; UpdateStateReady then moves on
			// to WAIT.
			if(state == STATE_READY) //prepare
			{
				wasBreakDown = true;
				rigidbody.velocity = Vector3.zero;
				
				for(int i = 0; i < ACC_TYPE_NUM; i++)
				{
					accDuration[i] = -0.1f;
				}
	
				myFlyingAltitude = 0;
			}
			// In flight, horizontal speed is kept and vertical speed is zeroed, shake and sound
			// play, and the FLY or STALL handler ends the run on the next Update.
			if(state == STATE_FLY || state == STATE_STALL)
			{
				wasBreakDown = true;
				
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, 0);
				
				for(int i = 0; i < ACC_TYPE_NUM; i++)
				{
					accDuration[i] = -0.1f;
				}
	
				myShockController.SetShockLv(2);
				
				myFlyingAltitude = 0;
				
				PlaySFX(SFX_INDEX_BREAKDOWN);
			}
			break;
		case "windMill(Clone)":
			if(wasBreakDown == false)
			{
				AddAcceleration(ACC_TYPE_WINDMILL, ACC_DURATION_WINDMILL);
				myShockController.SetShockLv(2);
			}
			break;
		case "starBig(Clone)":
		case "starSmall(Clone)":
			if(wasBreakDown == false)
			{
				myStarNum ++;
				// Example: a star bonus of 3 adds 3 to myScore now and passes 8 to SetDie.
				myScore += myStarAddScore;
				
				PlaySFX(SFX_INDEX_STAR);
				
				StarBehaviour star = c.gameObject.GetComponent<StarBehaviour>();
				if(star == null)
				{
					Debug.Log("null star script");
				}
				star.SetDie((int)myStarAddScore + 5);
			}
			break;
		case "Bird(Clone)":
			if(wasBreakDown == false)
			{
				AddAcceleration(ACC_TYPE_BIRD, ACC_DURATION_BIRD);
				myShockController.SetShockLv(0);
				myBirdNum ++;
				
				PlaySFX(SFX_INDEX_BIRD);
			}
			break;
		case "Food(Clone)":
			if(wasBreakDown == false)
			{
				// Refill is capped at the maximum loaded in Start.
				myEnergyValue += myEnergyAdd;
				if(myEnergyValue > myEnergyValueMax)
			    {
			        myEnergyValue = myEnergyValueMax;    
			    }
			}
			break;
		}
	}
	
	void AddAcceleration(int accType, float duration)
	{
		// Overwrites the slot instead of adding to it, so a second pickup restarts the boost at
		// its full duration.
		accDuration[accType] = duration; 
	}
	
	/* -- speed updating --*/
	void UpdateSpeed()
	{
		// Builds a target velocity from the current one according to state and writes it back once
		// at the end; the switch to STALL inside FLY returns without writing.
		if(state == STATE_BREAKDOWN)
			return;
			
		Vector3 nextVelocity = rigidbody.velocity; //logically next velocity
		
		if(state == STATE_READY)
		{
			// READY falls by a fixed 4.9 per Update until the ground hit zeroes the velocity.
			nextVelocity.y += ACC_VALUE_GRAVITY; //gravity_acc
			if(wasBreakDown)
			{
				nextVelocity = Vector3.zero;
			}
		}
		else if(state == STATE_WAIT)
		{
			nextVelocity = Vector3.zero;
		}
		else if(state == STATE_FLY)
		{
			if(wasBreakDown)
			{
				nextVelocity *= 0.8f;
			}
			else
			{
				/*  reduce energy if controled */
				float energyReduceValue = 0;
				// eulerAngles.z comes back in the range [0, 360).
				float localAngle = myCatTrans.localRotation.eulerAngles.z;
				
				float changeAngle = 0;
				if(isUp)
				{
					changeAngle = 1;
					// Steering and the engine each cost 1 per Update, reduced by the two energy
					// perks: with RD 0.2, RA 0.1 and the engine on, turning costs (0.8 + 1) * 0.9
					// = 1.62.
					energyReduceValue += 1.0f*(1-myEnergyRDValue); 
				}
				else if(isDown)
				{
					changeAngle = -1;
					energyReduceValue += 1.0f*(1-myEnergyRDValue); 
				}
				else
				{
					// With no input, the nose sinks by 0.1 degree per frame.
					changeAngle = -0.1f;
				}
				
				if(accDuration[ACC_TYPE_ENGINE] >= 0 )
				{
					energyReduceValue += 1.0f;
				}
				
				isUp = false;
				isDown = false;
				
				myEnergyValue -= energyReduceValue * (1-myEnergyRAValue);
				if(myEnergyValue < 0)
				{
					myEnergyValue = 0;
			    }
				/* -- -- */
				
				if(localAngle > 90)
				{
					// Maps angles above 90 to negatives, so 350 becomes -10 and can be compared
					// with the limits below directly.
					localAngle  -= 360;
				}
					
				/* -- control constrain angle range to [-90 , 90] -- */
				if(changeAngle + localAngle > 90)
				{
					// Stops just short of the limits: from 89.5, a +1 turn becomes 0.4999 and ends
					// at 89.9999.
					changeAngle = 90 - localAngle - 0.0001f;
				}
				else if(localAngle + changeAngle < -90)
				{
					changeAngle = -90 - localAngle - 0.0001f;
				}
				else if(localAngle < -90 || localAngle > 90)
				{
					changeAngle = 0;
				}
				/* -- control over -- */
					
				/* -- meet wind mill,change angle -- */
				if(changeAngle != 0)
				{
					// Equal only right after a windmill hit, before the decrement further down
					// shrinks the slot; then the nose snaps to 30 degrees instead of turning.
					if(accDuration[ACC_TYPE_WINDMILL] == ACC_DURATION_WINDMILL)
					{
						myCatTrans.eulerAngles = new Vector3(0 , 0 , 30);
					}
					else
					{
						myCatTrans.Rotate(Camera.mainCamera.transform.forward, changeAngle);
					}
				}
				/* -- next velocity update involved in control -- */
				localAngle = myCatTrans.localRotation.eulerAngles.z;
				//if reach a certain velocity,start going down,state = STALL
				if(rigidbody.velocity.x <= 150 && accDuration[ACC_TYPE_ENGINE] < 0)
				{
					// Falls into STALL once horizontal speed is 150 or less with the engine off;
					// on the first FLY frame the engine slot is still 0, so this cannot trigger
					// yet.
					state = STATE_STALL;
					return;
				}
				
				// Keeps the current speed but turns it to the nose angle, then adds gravity scaled
				// by |sin|: at speed 200 and 30 degrees this gives (173.2, 100 - 2.45).
				nextVelocity = new Vector3(rigidbody.velocity.magnitude * Mathf.Cos(localAngle * Mathf.PI / 180), 
					rigidbody.velocity.magnitude * Mathf.Sin(localAngle * Mathf.PI / 180), 0);
				nextVelocity.y += ACC_VALUE_GRAVITY * Mathf.Abs( Mathf.Sin(localAngle * Mathf.PI / 180));
				
				/* -- other perks acceleration -- */
				if(accDuration[ACC_TYPE_ENGINE] >= 0 )
				{
					accDuration[ACC_TYPE_ENGINE] -= Time.fixedDeltaTime * (1 - myAcclerationTimeAddAll);
					nextVelocity.x += ACC_VALUE_ENGINE * Mathf.Cos(localAngle * Mathf.PI / 180);
					nextVelocity.y += ACC_VALUE_ENGINE * Mathf.Sin(localAngle * Mathf.PI / 180);
					
					drawAccEff = true;
				}
				
				if(accDuration[ACC_TYPE_WINDMILL] >= 0)
				{
					
					// Windmill push fades with the remaining duration: with 0.25 of 0.5 left and
					// no perk, it adds 5 * 0.5 = 2.5 along the nose. Falling speed is flipped
					// upward first.
					nextVelocity.x += ACC_VALUE_WINDMILL * (1 + myWindmillForceAdd) * accDuration[ACC_TYPE_WINDMILL] / ACC_DURATION_WINDMILL * Mathf.Cos(localAngle * Mathf.PI / 180);
					if(nextVelocity.y < 0)
						nextVelocity.y *= -1;
					nextVelocity.y += ACC_VALUE_WINDMILL * (1 + myWindmillForceAdd) * accDuration[ACC_TYPE_WINDMILL] / ACC_DURATION_WINDMILL * Mathf.Sin(localAngle * Mathf.PI / 180);
					accDuration[ACC_TYPE_WINDMILL] -= Time.fixedDeltaTime * (1 - myAcclerationTimeAddAll);
					
					drawAccEff = true;
				}
				
				if(accDuration[ACC_TYPE_STAR] >= 0)
				{
					accDuration[ACC_TYPE_STAR] -= Time.fixedDeltaTime * (1 - myAcclerationTimeAddAll);
					nextVelocity.x += ACC_VALUE_STAR * Mathf.Cos(localAngle * Mathf.PI / 180);
					nextVelocity.y += ACC_VALUE_STAR * Mathf.Sin(localAngle * Mathf.PI / 180);		
					
					// The star boost also scales the whole velocity by 1 plus the all-boost perk.
					nextVelocity *= (1 + myAcclerationTimeAddAll);
					
					drawAccEff = true;
				}
				
				if(accDuration[ACC_TYPE_BIRD] >= 0)
				{
					// Bird time runs down slower, by both duration perks multiplied together.
					accDuration[ACC_TYPE_BIRD] -= Time.fixedDeltaTime * (1 - myAcclerationTimeAddBird) * (1 - myAcclerationTimeAddAll);
					nextVelocity.x += ACC_VALUE_BIRD * Mathf.Cos(localAngle * Mathf.PI / 180);
					nextVelocity.y += ACC_VALUE_BIRD * Mathf.Sin(localAngle * Mathf.PI / 180);
					
					drawAccEff = true;					
				}
				
				if(accDuration[ACC_TYPE_BUTTERFLY] >= 0)
				{
					accDuration[ACC_TYPE_BUTTERFLY] -= Time.fixedDeltaTime * (1 - myAcclerationTimeAddAll);
					nextVelocity.x += ACC_VALUE_BUTTERFLY * Mathf.Cos(localAngle * Mathf.PI / 180);
					nextVelocity.y += ACC_VALUE_BUTTERFLY * Mathf.Sin(localAngle * Mathf.PI / 180);
					
					
					drawAccEff = true;
				}
				
				/* -- general acceleration -- */					
				nextVelocity.x += nextVelocity.x * ACC_VALUE_AIR_RESISRANCE  * (1- myRisisForceReduce);
				// The line above multiplies x by 1 + 0.1 * (1 - perk), so 173.2 grows to 190.5
				// with no perk; both axes are then capped from above only.
				if(nextVelocity.x > 1300)
					nextVelocity.x = 1300;
				if(nextVelocity.y > 1000 )	
					nextVelocity.y = 1000 ;
				// The collider child is aimed 75 degrees below the nose angle.
				myColliderTrans.eulerAngles = new Vector3(0 , 0 , localAngle - 75);
			}
		}
		else if(state == STATE_STALL)
		{
			if(accDuration[ACC_TYPE_ENGINE] >= 0 )
			{
				accDuration[ACC_TYPE_ENGINE] -= Time.fixedDeltaTime * (1 - myAcclerationTimeAddAll);
				// In STALL the engine pushes only horizontally, at three quarters strength, while
				// full gravity keeps pulling y down.
				nextVelocity.x += ACC_VALUE_ENGINE * 0.75f;
				
				drawAccEff = true;
			}
			nextVelocity.y += ACC_VALUE_GRAVITY; //gravity_acc
			
			if(wasBreakDown)
			{
				nextVelocity = Vector3.zero;
			}
			//if reach up velocity x == velocityy,switch back to flight
			//this is important because if you were to stall,the only option you have is to go engine
			else if(nextVelocity.x * 0.75f >= nextVelocity.y)
			{
				// Example: x 100 and y -20 give 75 >= -20, so flight resumes; FLY sends it back to
				// STALL while x stays at or below 150 with the engine off.
				state = STATE_FLY;
			}
		}
		
		rigidbody.velocity = nextVelocity;
	}
	
	/// try to use another camera ,when game is running free viewpoint is switched to maincharactor
	void SetCameraActive()
	{
		// Every listed follow camera is unlocked when the character is launched.
		if(needUnLoackCamera != null)
		{
			int cameraNum = needUnLoackCamera.Length;
			if(cameraNum > 0)
			{
				for(int i = 0; i < cameraNum; i ++)
				{
					SmoothFollwInRange followScript = needUnLoackCamera[i].GetComponent<SmoothFollwInRange>();
					
					followScript.UnLockCameraPos();
				}
			}
		}
	}
	
	void SetCameraInActive()
	{
		if(needUnLoackCamera != null)
		{
			int cameraNum = needUnLoackCamera.Length;
			if(cameraNum > 0)
			{
				for(int i = 0; i < cameraNum; i ++)
				{
					SmoothFollwInRange followScript = needUnLoackCamera[i].GetComponent<SmoothFollwInRange>();
					
					followScript.LockCameraPos();
				}
			}
		}
	}
	public float GetCollectingStarRange()
	{
		return myStarColletorRange;
	}
	
	/// display

	
	public void SetEnergyDisplay()
	{
		// Energy shown as a fraction of the max, from 0 to 1.
		myEnergyDisplay.sliderValue = myEnergyValue / myEnergyValueMax;
	}
	
	public void SetSpeedDisplay()
	{
		// World units are shown divided by 50: a speed of 1234.6 rounds to 1235 and shows as 24.7
		// m/s.
		mySpeedDisplay.text = string.Empty + Mathf.Round(rigidbody.velocity.magnitude)/50 + " m/s";
	}
	public void SetDistanceDisplay()
	{
		myDistanceDisplay.text = string.Empty + Mathf.Round(myFlyingDistance)/50 + " m";
	}
	public void SetAltitudeDisplay()
	{
		// A negative altitude is shown as 0.
		float height = myFlyingAltitude >= 0 ? myFlyingAltitude : 0 ;
		myAltitudeDisplay.text = string.Empty + Mathf.Round(height)/50 + " m";
	}
	
	public void SetGameOverDisplay()
	{
		// GameObject.Find skips inactive objects; this runs after gameOverCamera is switched on in
		// the FLY and STALL handlers.
		myGameOverStar = GameObject.Find("GameOverStar").GetComponent<UILabel>();
		myGameOverStar.text = string.Empty + myStarNum;
		
		myGameOverDistance = GameObject.Find("GameOverDistance").GetComponent<UILabel>();
		myGameOverDistance.text = string.Empty + Mathf.Round(myFlyingDistance)/50 + "m";
		
		myGameOverBird = GameObject.Find("GameOverBird").GetComponent<UILabel>();
		myGameOverBird.text = string.Empty + myBirdNum;
		
		myGameOverScore = GameObject.Find("GameOverScore").GetComponent<UILabel>();
		myGameOverScore.text = string.Empty + myScore;
	}
	
	
	///save game data
	public void SaveGameScore(bool isAbandon)
	{
		// Adds this run to the stored totals; an abandoned run adds 0 distance and 0 score but
		// still counts as one play.
		float totalflight = GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_DISTANCE);
		int totalScore = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_SCORE);
		int totalPlay = (int)GlobalManager.LoadProfile(GlobalManager.RS_PROFILE_KEY_TIME);
		
		float curFlightDistance = 0;
		int   curScore = 0;
		if(isAbandon == false)
		{
			curFlightDistance = Mathf.Round(myFlyingDistance)/50;
			curScore = (int)myScore;
		}

		GlobalManager.SaveProfile(GlobalManager.RS_PROFILE_KEY_DISTANCE, totalflight + curFlightDistance);		
		GlobalManager.SaveProfile(GlobalManager.RS_PROFILE_KEY_SCORE, totalScore + curScore);
		GlobalManager.SaveProfile(GlobalManager.RS_PROFILE_KEY_TIME, totalPlay + 1);
	}

	private void CalculateScore()
	{
		// Example: 3 stars, distance 5000 and 2 birds give 15 + (int)(100 * 1.2) + 40 = 175, added
		// on top of the star bonuses already in myScore.
		int flightScore = (int)myStarNum * 5;
		flightScore += (int)(Mathf.Round(myFlyingDistance)/50 * 1.2f);
		flightScore += (int)myBirdNum * 20;
		
		myScore += flightScore;
	}
	
	public void SetTeachState(bool b)
	{
		// TEACH matches an empty case in Update, so input handling stops; leaving it always goes
		// to WAIT.
		if(b)
			state = STATE_TEACH;
		else
			state = STATE_WAIT;
	}
	
	public bool IsFlyingState()
	{
		return state == STATE_FLY || state == STATE_STALL;
	}
	
	void InitSFX()
	{
		// Needs audioClip and audioObject set on the component; each clip gets its own AudioSource
		// on audioObject.
		audioPlayer = new AudioSource[audioClip.Length];
		int playerNumber = audioPlayer.Length;
		for(int i = 0; i != playerNumber; ++i)
		{
			audioPlayer[i] = audioObject.AddComponent<AudioSource>();
			audioPlayer[i].clip = audioClip[i];
		}
	}
	
	void PlaySFX(int index)
	{
		// A sound that is already playing is stopped and started again from the top.
		if(audioPlayer[index].isPlaying)
		{
			StopSFX(index);
		}
		audioPlayer[index].Play();
	}
	
	void StopSFX(int index)
	{
		audioPlayer[index].Stop();
	}
	
	void StopAllSFX()
	{
		// Stops each source in turn through StopSFX.
		int playerNumber = audioPlayer.Length;
		for(int i = 0; i != playerNumber; ++i)
		{
			StopSFX(i);
		}
	}
}
