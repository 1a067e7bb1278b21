/*
 * Runs the main menu. On start it shows a badge with how many shop items the player can afford,
 * and its buttons switch to the play, shop, ranking and settings screens.
 */
using UnityEngine;

public class ConfigScreenMainMenu : MonoBehaviour
{
    public tk2dTextMesh textAmountItemCanBuy;

	// MONOBEHAVIOUR
	void Start ()
    {
        // When the count is zero the badge's parent object is hidden, so no "0" badge is ever
        // shown.
        int amountCanBuy = MyUtil.GetAmountItemCanBuy();

        if (amountCanBuy == 0)
        {
            textAmountItemCanBuy.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            textAmountItemCanBuy.transform.parent.gameObject.SetActive(true);

            textAmountItemCanBuy.text = amountCanBuy.ToString();
        }        
	}

	// CLICKS
    public void ClickPlay()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenuPlay);
    }

    public void ClickShop()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.Shop);
    }

    public void ClickRanking()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.Ranking);
    }

    public void ClickSettings()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.Settings);
    }

    private int amountClick = 0;

    /// <summary>
    /// Hidden button: every eighth press resets the counter. The email popup opens only if stored
    /// progress is above 19; otherwise those presses are simply discarded.
    /// </summary>
    public void ClickButtonSecret()
    {
        amountClick++;

        if(amountClick == 8)
        {
            amountClick = 0;

            if (ManagerStorage.Instance.GetPlayerProgress() > 19)
            {
                Instantiate(ManagerScene.Instance.prefabPopupInsertEmail);
            }
        }
    }
}
