/*
 * On the level-win screen, this banks the match coins once, raises the saved campaign progress,
 * scores the stars and then animates the results in turn. Start writes to storage and to static
 * MyUtil state, then waits two seconds before calling ConfigureCoins. ConfigureCoins tweens the
 * coin counter from the old total to the new one. The tween's completion callback runs
 * ConfigureStars, which lights the stars one by one. The click handlers leave for the campaign,
 * the menu, a fresh game or the shop.
 */
using UnityEngine;

public class ConfigGameOverLevelWin : MonoBehaviour
{
	public tk2dTextMesh textMeshCoins; 	
	
	public TweenNumber scriptTweenCoins;
	
	public tk2dSprite Star0;
	public tk2dSprite Star1;
	public tk2dSprite Star2;
	
	int amountStars = 1;
	
	/// <summary>
	/// Coin total read before this win is added. The tween counts up from it, so it has to be
	/// captured before SetCoins runs.
	/// </summary>
	int amountCoinsBefore;
	
	public tk2dTextMesh textAmountItemCanBuy;

	// Use this for initialization
	void Start () 
	{
		ManagerStorage storage = ManagerStorage.Instance;
		
		amountCoinsBefore = storage.GetCoins();
		
		textMeshCoins.text = amountCoinsBefore.ToString() + " + " + MyUtil.matchAmountCoins;
				
		// Only a pass that finds the flag clear adds the coins. While the flag stays set, the text
		// still shows the bonus but nothing is paid again.
		if (!MyUtil.alreadyGotCoins)
		{			
			MyUtil.alreadyGotCoins = true;	
			storage.SetCoins(amountCoinsBefore + MyUtil.matchAmountCoins);
		}
		
		// Takes the digits after "Level" in the enum name and adds one. For example, Level07 gives
		// "07", which parses to 7 and becomes 8. Progress only ever increases. A name not shaped
		// "Level" plus digits makes int.Parse throw.
		int levelCompleted = int.Parse(MyUtil.levelType.ToString().Substring("Level".Length)) + 1;
		
		if (ManagerStorage.Instance.GetPlayerProgress() < levelCompleted)
		{
			ManagerStorage.Instance.SetPlayerProgress(levelCompleted);
		}
		
		// Stars run from 1 to 3: one for the win, one for not being hit and one for destroying
		// everything.
		amountStars = 1;
		if(!MyUtil.hasBeenHit) amountStars++;
		if(MyUtil.hasDestroyAll) amountStars++;
		
		MyUtil.SetPlayerStars(MyUtil.levelType, amountStars);
		
		StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(2f, ConfigureCoins));
		
		int amountItemCanBuy = MyUtil.GetAmountItemCanBuy();
		
		if(amountItemCanBuy == 0)
		{
			textAmountItemCanBuy.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			textAmountItemCanBuy.transform.parent.gameObject.SetActive(true);
			textAmountItemCanBuy.text = amountItemCanBuy.ToString();
		}
		
		ManagerAudio.Instance.PlayMusicWithFade(ManagerAudio.MusicType.MainMenu);
	}
	
	public void ConfigureCoins()
	{
		scriptTweenCoins.Configure(TweenStatic.TweenType.EaseOut, amountCoinsBefore, amountCoinsBefore + MyUtil.matchAmountCoins, 1f, true, false, false, ConfigureStars);
		scriptTweenCoins.Play(0f);
		
		// The counting sound plays only when the match earned more than 3 coins.
		if(MyUtil.matchAmountCoins > 3) ManagerAudio.Instance.PlaySound (ManagerAudio.SoundEffectTypes.Counting);
	}
	
	public void ConfigureStars()
	{
		// Each star waits 0.7 s after the previous one and is lit only if amountStars is higher
		// than its index. With 2 stars, Star0 lights at 0.7 s and Star1 at 1.4 s.
		StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(0.7f, delegate {
			ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ShowingStars);
															
			Star0.color = MyUtil.COLOR_STAR_ON;
			
			if (amountStars > 1) 
			{
				StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(0.7f, delegate {
					
					ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ShowingStars);					
					Star1.color = MyUtil.COLOR_STAR_ON;
	
					if (amountStars > 2) 
					{
						StartCoroutine (ManagerTime.Instance.WaitSomeSeconds (0.7f, delegate {
							ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ShowingStars);							
							Star2.color = MyUtil.COLOR_STAR_ON;
						}));
					}
				}));
			}
		}));
	}
	
	public void ClickContinue()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		// ConfigMainMenu.Start reads whichScreenToGo after the scene loads to pick the screen it
		// opens.
		ManagerScreen.Instance.whichScreenToGo = ManagerScreen.ScreenType.Campaign;	
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.MainMenu);
	}
	
	public void ClickRestart()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
	}
	
	public void ClickMenu()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		ManagerScreen.Instance.whichScreenToGo = ManagerScreen.ScreenType.MainMenu;		
		ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.MainMenu);				
	}
	
	public void ClickShop()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.Shop);
	}
}
