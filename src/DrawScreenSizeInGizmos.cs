using UnityEngine;

    /// <summary>
    /// This class is attached to the main camera in this demo scene
    /// It simply shows how you can draw the shape of a certain 
    /// camera's canvas
    /// </summary>
public class DrawScreenSizeInGizmos : MonoBehaviour {

    //should remain constant unless you change this camera's orthographic size or draw it in screen space form
    float cameraSizeW;
    /// <summary>
    /// Half extents of the orthographic view, captured once in Start.
    /// </summary>
    float cameraSizeH;

    //should NOT remain constant if using this script attached to a child
    Vector3 myPos;

    public Color sceneViewDisplayColor = new Color(0,0,0,0);

    void Start() {

        // Orthographic size is half the view height; width follows from the aspect ratio, e.g.
        // size 5 at aspect 1.5 gives a half-width of 7.5.
        cameraSizeH = Camera.mainCamera.orthographicSize;
        cameraSizeW = cameraSizeH * Camera.mainCamera.aspect;
        // The position is cached once, so the gizmo does not follow the object if it moves
        // afterwards.
        myPos = transform.position;
    }

    /// <summary>
    /// Before Start has run, the sizes are zero and all four lines collapse onto one point.
    /// </summary>
    void OnDrawGizmos() {

        Gizmos.color = sceneViewDisplayColor;

        Vector3 pos1 = new Vector3(myPos.x - cameraSizeW, myPos.y - cameraSizeH, 0);
        Vector3 pos2 = new Vector3(myPos.x - cameraSizeW, myPos.y + cameraSizeH, 0);
        Vector3 pos3 = new Vector3(myPos.x + cameraSizeW, myPos.y - cameraSizeH, 0);
        Vector3 pos4 = new Vector3(myPos.x + cameraSizeW, myPos.y + cameraSizeH, 0);

        Gizmos.DrawLine(pos1, pos2);
        Gizmos.DrawLine(pos1, pos3);
        Gizmos.DrawLine(pos3, pos4);
        Gizmos.DrawLine(pos2, pos4);
    }
}
