/*
 * The campaign level-select screen. Start shows the count from MyUtil.GetAmountItemCanBuy in a
 * badge. Back and Shop switch screens inside the menu scene. Each ClickLevelNN sets the static
 * MyUtil.levelType and then loads the Game scene. ConfigGameOverLevelWin later parses that same
 * value to unlock the next level, so the enum name must keep the "Level" plus digits form.
 */
using UnityEngine;

public class ConfigScreenCampaign : MonoBehaviour
{	
	public tk2dTextMesh textAmountItemCanBuy;

	// Use this for initialization
	void Start () 
	{
		int amountItemCanBuy = MyUtil.GetAmountItemCanBuy();
		
		// The whole badge, the text's parent object, is hidden at zero, so no "0" is ever shown.
		// Any other count enables the parent and writes the number.
		if(amountItemCanBuy == 0)
		{
			textAmountItemCanBuy.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			textAmountItemCanBuy.transform.parent.gameObject.SetActive(true);
			textAmountItemCanBuy.text = amountItemCanBuy.ToString();
		}
	}
	
	/// <summary>
	/// Goes to the MainMenuPlay screen, not MainMenu, so the player returns to the screen that
	/// opened the campaign list.
	/// </summary>
	public void ClickBack()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenuPlay);
	}
	
	/// <summary>
	/// This is a screen change rather than a scene change, so static state such as levelType stays
	/// as it is.
	/// </summary>
	public void ClickShop()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.Shop);
	}
		
	/// <summary>
	/// levelType must be set before ChangeScene. The win screen reads it to compute the level to
	/// unlock, so winning Level01 raises progress to 2.
	/// </summary>
	public void ClickLevel01()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level01;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	/// <summary>
	/// Same pattern as ClickLevel01: the level is chosen first, then the Game scene is loaded.
	/// Winning here raises progress to 3 if it was lower.
	/// </summary>
	public void ClickLevel02()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level02;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}	
	
	public void ClickLevel03()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level03;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel04()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level04;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel05()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level05;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel06()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level06;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel07()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level07;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel08()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level08;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel09()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level09;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	/// <summary>
	/// The two-digit name matters for parsing: Level10 yields "10", which becomes progress 11 on a
	/// win.
	/// </summary>
	public void ClickLevel10()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level10;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel11()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level11;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel12()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level12;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel13()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level13;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel14()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level14;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel15()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level15;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel16()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level16;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel17()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level17;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel18()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level18;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickLevel19()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level19;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	/// <summary>
	/// The last handler. Winning Level20 stores progress 21, one past the highest level listed
	/// here.
	/// </summary>
	public void ClickLevel20()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		MyUtil.levelType = MyUtil.LevelType.Level20;
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
}
