using UnityEngine;

/// <summary>
/// This class handles the mute functionality for the sound effects
/// </summary>
public class MuteButton : MonoBehaviour {

    // reference to the listener object. The script gets attached to it.
    public GameObject listener;

    // reference to the toggler gameobject
    UIButtonPlayAnimation myPA;
    Transform myMute;

    /// <summary>
    /// Shows the "Mute" child when the listener is already paused at startup.
    /// </summary>
    void Start() {        
        // get the reference to the "Mute" child
        myMute = transform.FindChild("Mute");       
        myPA = gameObject.GetComponent<UIButtonPlayAnimation>();
        //get the current mute state
        if(SoundController.IsMute()){
            myMute.gameObject.active = true;               
        }else{                      
            myMute.gameObject.active = false;
        }
        Debug.Log("myMute.gameObject.active = "+myMute.gameObject.active);
    }
   
    /// <summary>
    /// The toggle animation direction follows the current mute icon state, so the next click plays
    /// the opposite transition.
    /// </summary>
    void Update() {
        if(myMute.gameObject.active){
            myPA.playDirection = AnimationOrTween.Direction.Reverse;
            myPA.disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
        }else{
            myPA.playDirection = AnimationOrTween.Direction.Forward;
            myPA.disableWhenFinished = AnimationOrTween.DisableCondition.DoNotDisable;
        }
    }

    /// <summary>
    /// Flips the saved mute state; the icon animation is handled by the play-animation component.
    /// </summary>
    void OnClick() {
        if (SoundController.IsMute()) {
            SoundController.SetMute(false);
        } else {
            SoundController.SetMute(true);
        }
    }
}
