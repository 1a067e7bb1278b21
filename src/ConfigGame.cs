/*
 * Pause button handler: plays the click sound, pauses ManagerTime and keeps the spawned pause
 * popup on ManagerScene.
 */
using UnityEngine;

public class ConfigGame : MonoBehaviour {

    #region Custom Functions

    public void ClickPause() {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);

        ManagerTime.Instance.Pause();
        ManagerScene.Instance.popupPauseGameObj = (GameObject)Instantiate(ManagerScene.Instance.prefabPopupPause);
    }

    #endregion
}
