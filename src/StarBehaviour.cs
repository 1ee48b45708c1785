/*
 * Spawned stars bob up and down around their starting height until the hero named "mainChar" comes
 * within its collecting range, then chase the hero every physics step. Start caches the view's
 * half-width and hides the "score" child. Update removes the star once it falls behind the camera.
 * SetDie shows the score popup with the awarded points, hides the star's visuals and destroys it
 * two seconds later.
 */
using UnityEngine;

public class StarBehaviour : MonoBehaviour {
    private float moveMax = 5f;
    private float moveAngle = 0.2f;
    private float cameraW;
    private float moveSpeed;
    private Transform myStarTrans;
    private float myPosY;
    private bool moveToHero;
    private GameObject hero;
    private Vector3 moveToHeroSpeed;
    private float followTime;
    private GameObject score;
    private ScroeEff scoreEff;
	// Use this for initialization
	void Start () {
        // Half the visible width of the orthographic camera, in world units.
        cameraW = Camera.mainCamera.aspect * Camera.mainCamera.orthographicSize;
        myPosY = this.transform.position.y;
        foreach (Transform t in this.transform)
        {
            myStarTrans = t;
        }
        // SetMoveArgs only affects bobbing if it runs before Start, because Start picks the speed
        // from moveMax.
        if (moveMax != 0)
        {
            moveSpeed = 0.1f;
        }
        else
        {
            moveSpeed = 0;
        }
        moveToHero = false;
        hero = GameObject.Find("mainChar");
        followTime = 0f;
        score = this.transform.FindChild("score").gameObject;
        score.active = false;
        scoreEff = score.GetComponent<ScroeEff>();
	}
	
	// Update is called once per frame
	void Update () {
        // The star is destroyed once it is more than half a view-width left of the camera, which
        // puts it past the left edge of the screen.
        float distanceFromCamera = this.transform.position.x - Camera.mainCamera.transform.position.x;
        if (distanceFromCamera < -cameraW)
        {
            Destroy(this.gameObject);
        }
	}

    public void SetMoveArgs(float max, float angle)
    {
        moveMax = Mathf.Abs(max);
        moveAngle = angle;
    }

    void FixedUpdate()
    {
        Vector3 heroToMy = hero.transform.position - this.transform.position;
        if (!moveToHero)
        {
            if (moveMax != 0)
            {
                if (moveSpeed > 0)
                {
                    // The star reverses on the step when its next move would reach a bound,
                    // without moving that step. With myPosY 0 and moveMax 5, it climbs by 0.1
                    // until y + 0.1 >= 5, then heads down toward -5.
                    if (this.transform.position.y + moveSpeed >= myPosY + moveMax)
                    {
                        moveSpeed = -moveSpeed;
                    }
                    else
                    {
                        this.transform.Translate(0f, moveSpeed, 0f);
                    }

                }
                else
                {
                    if (this.transform.position.y + moveSpeed <= myPosY - moveMax)
                    {
                        moveSpeed = -moveSpeed;
                    }
                    else
                    {
                        this.transform.Translate(0f, moveSpeed, 0f);
                    }
                }
            }

            float collectingStarRange = hero.GetComponent<MainChar>().GetCollectingStarRange();
            if (collectingStarRange > 0f && heroToMy.magnitude <= collectingStarRange)
            {
                // Once set, this flag is never cleared, so the star keeps chasing the hero.
                moveToHero = true;
            }
        }
        else
        {
            followTime += Time.fixedDeltaTime;
            if (followTime > 1.0f)
            {
                // Each step moves a fraction of the remaining gap: 35% for the first second, then
                // 70%.
                moveToHeroSpeed = heroToMy * 0.7f;
            }
            else
            {
                moveToHeroSpeed = heroToMy * 0.35f;
            }
            
            this.transform.Translate(moveToHeroSpeed);
        }
        
    }

    public void SetDie(int point)
    {
        score.active = true;
        this.scoreEff.Point = point;
        this.scoreEff.PointPosition = transform.position;
        this.transform.FindChild("xingxing").gameObject.active = false;
        this.transform.FindChild("Point light").gameObject.active = false;
        // The object is kept alive for two seconds so the score popup can be seen.
        Destroy(this.gameObject, 2f);
    }
}
