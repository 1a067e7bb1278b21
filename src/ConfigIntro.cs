using UnityEngine;

/// <summary>
/// Sends the player straight on to the main menu scene as soon as it starts.
/// </summary>
public class ConfigIntro : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.MainMenu);		
	}
}
