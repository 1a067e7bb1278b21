/*
 * A pause popup whose sliders change the music and sound-effect volumes live and save each change.
 * Start loads the saved volumes into the sliders. Each button first saves the audio manager's
 * current volumes. Close destroys the pause popup held by the scene manager and resumes time. Menu
 * goes back to the main menu screen, and Restart reloads the current scene.
 */
using UnityEngine;

public class ConfigPopupPause : MonoBehaviour
{
	public tk2dUIScrollbar progressBarMusic;
	public tk2dUIScrollbar progressBarSoundFx;
	
	// Use this for initialization
	void Start () 
	{		
		progressBarMusic.Value = ManagerStorage.Instance.GetMusicVolume();
		progressBarSoundFx.Value = ManagerStorage.Instance.GetSoundVolume();	
	}
	
	public void ClickClose()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		
		ManagerStorage.Instance.SetMusicVolume(ManagerAudio.Instance.GetVolumeMusic());
		ManagerStorage.Instance.SetSoundVolume(ManagerAudio.Instance.GetVolumeSoundEffects());
		
		// The reference may be empty. Unity treats a destroyed object as false, so Destroy is
		// skipped then.
		if(ManagerScene.Instance.popupPauseGameObj)
		{
			Destroy(ManagerScene.Instance.popupPauseGameObj);
		}
		
		ManagerTime.Instance.Continue();
	}
	
	public void ClickMenu()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		
		ManagerStorage.Instance.SetMusicVolume(ManagerAudio.Instance.GetVolumeMusic());
		ManagerStorage.Instance.SetSoundVolume(ManagerAudio.Instance.GetVolumeSoundEffects());
		
		ManagerScreen.Instance.whichScreenToGo = ManagerScreen.ScreenType.MainMenu;		
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.MainMenu);		
	}
	
	public void ClickRestart()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		
		ManagerStorage.Instance.SetMusicVolume(ManagerAudio.Instance.GetVolumeMusic());
		ManagerStorage.Instance.SetSoundVolume(ManagerAudio.Instance.GetVolumeSoundEffects());
		
		ManagerScene.Instance.ChangeScene(ManagerScene.Instance.actualScene);
	}
	
	public void OnSliderMusicChanges()
	{
		// Audio and storage are both updated on every change, so the value is kept however the
		// popup is left.
		ManagerAudio.Instance.SetVolumeMusic(progressBarMusic.Value);
		ManagerStorage.Instance.SetMusicVolume(progressBarMusic.Value);
	}
	
	public void OnSliderSoundChanges()
	{
		ManagerAudio.Instance.SetVolumeSoundEffects(progressBarSoundFx.Value);
		ManagerStorage.Instance.SetSoundVolume(progressBarSoundFx.Value);
	}
}
