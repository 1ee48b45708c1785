using UnityEngine;

/// <summary>
/// This class handles the mute state of the audio listener and stores it in the profile
/// </summary>
public class SoundController {

    #region Static Interface

    /// <summary>
    /// Sets the mute flag
    /// </summary>
    /// <param name="isMute">If set to <c>true</c> is mute.</param>
    public static void SetMute(bool isMute) {
        AudioListener.pause = isMute;
        AudioListener.volume = 1;
        if(isMute){ 
            AudioListener.volume = 0;
        }
        // A stored 0 means muted, matching InitGlobalSetting.
        GlobalManager.SaveProfile(GlobalManager.RS_PROFILE_KEY_MUTE,AudioListener.volume);
    }

    /// <summary>
    /// Determines whether the audio is muted.
    /// </summary>
    /// <returns><c>true</c> if the audio is muted; otherwise, <c>false</c>.</returns>
    public static bool IsMute() {
        // The pause flag alone is taken as the mute state.
        return AudioListener.pause;
    }
    #endregion
}
