using UnityEngine;


public class ScroeEff : MonoBehaviour {
	public float Point ;
	float fadeCounter;
	float targY;
	public Vector3 PointPosition;
	public GUISkin PointSkin;
	public GUISkin PointSkinShadow;
	// Use this for initialization
	void Start () {
		// The label starts at mid screen and rises 50 pixels a second, while x follows the world
		// point.
		targY = Screen.height/2;
	}
	
	// show the score earned indicator
	void OnGUI(){
		
		Vector3 w2s=Camera.main.WorldToScreenPoint(PointPosition);
		// The fade starts once this counter passes 50 (about one second) and the text is gone
		// about 0.14 s later, at 57.
				
		GUI.color = new Color(1,1,1,1-(fadeCounter-50)/7);
		GUI.skin=PointSkinShadow;
		// Four offset copies in the shadow skin form an outline behind the main label drawn last.
		GUI.Label(new Rect(w2s.x+8, targY-2, 80,70), "+"+Point.ToString()); // show with shadow.
		GUI.Label(new Rect(w2s.x+12, targY-2, 80,70), "+"+Point.ToString());
		GUI.Label(new Rect(w2s.x+8, targY+2, 80,70), "+"+Point.ToString());
		GUI.Label(new Rect(w2s.x+12, targY+2, 80,70), "+"+Point.ToString());
		GUI.skin=PointSkin;
		GUI.Label(new Rect(w2s.x+10, targY, 120,120), "+"+Point.ToString());
		
	}
	void Update () {
		// Counted here, once a frame: OnGUI runs for each GUI event, more than once a frame.
		fadeCounter += Time.deltaTime*50;
		targY-= Time.deltaTime*50;
	}
	
}
