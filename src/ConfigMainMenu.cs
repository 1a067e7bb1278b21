/*
 * Opens the screen requested before the scene load and starts the menu music.
 */
using UnityEngine;

public class ConfigMainMenu : MonoBehaviour
{		
	void Start ()
	{				
		ManagerScreen.Instance.ChangeScreen(ManagerScreen.Instance.whichScreenToGo);		
		ManagerAudio.Instance.PlayMusicWithFade(ManagerAudio.MusicType.MainMenu);
	}
}
