/*
 * Runs the settings screen. On start the sliders load the saved music and effect volumes, and each
 * slider change is pushed to both ManagerAudio and storage. It also offers a data reset behind a
 * confirmation and a link to the credits.
 */
using UnityEngine;

public class ConfigScreenSettings : MonoBehaviour
{
    public tk2dUIScrollbar progressBarMusic;
    public tk2dUIScrollbar progressBarSoundFx;
    public tk2dTextMesh textVersion;

    // MONOBEHAVIOUR
    void Start ()
    {
        // The sliders take their starting values from storage, not from ManagerAudio.
        progressBarMusic.Value = ManagerStorage.Instance.GetMusicVolume();
        progressBarSoundFx.Value = ManagerStorage.Instance.GetSoundVolume();

        textVersion.text = "V 1.0.0";
    }

	// METHODS
    public void ClickResetData()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);

        // The popup gets two callbacks: the first resets all stored data and closes the popup, and
        // the second only closes it.
        GameObject message = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
        message.GetComponent<PopupMessage>().ConfigurePopup("DO YOU WANT TO RESET THE DATA?", delegate
        {
            ManagerStorage.Instance.ResetData();
            Destroy(message);
        }, delegate
        {
            Destroy(message);
        });
    }

    // CLICKS
    public void ClickBack()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        // Saves the volumes again from ManagerAudio's current values before leaving, so storage
        // matches what the audio manager holds.
        ManagerStorage.Instance.SetMusicVolume(ManagerAudio.Instance.GetVolumeMusic());
        ManagerStorage.Instance.SetSoundVolume(ManagerAudio.Instance.GetVolumeSoundEffects());
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenu);
    }

    public void ClickCredits()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.Credits);
    }

    public void OnSliderMusicChanges()
    {
        ManagerAudio.Instance.SetVolumeMusic(progressBarMusic.Value);
        ManagerStorage.Instance.SetMusicVolume(progressBarMusic.Value);
    }

    public void OnSliderSoundChanges()
    {
        ManagerAudio.Instance.SetVolumeSoundEffects(progressBarSoundFx.Value);
        ManagerStorage.Instance.SetSoundVolume(progressBarSoundFx.Value);
    }
}
