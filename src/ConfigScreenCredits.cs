/*
 * Handles the credits screen: a back button that returns to settings, and a hidden reward for
 * tapping the logo repeatedly.
 */
using UnityEngine;

public class ConfigScreenCredits : MonoBehaviour
{

	// METHODS
    public void ClickBack()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.Settings);
    }

    // EASTER EGG
    private int amountClick = 0;

    /// <summary>
    /// Every eighth tap resets the counter and opens a popup. The first time (stored flag 0) it
    /// offers 300 coins, but the coins are added and the flag set only when the popup's callback
    /// runs. After that it shows a hint instead.
    /// </summary>
    public void ClickLogo()
    {
        amountClick++;

        if(amountClick == 8)
        {
            amountClick = 0;
            
            if (ManagerStorage.Instance.GetEasterEggLogo() == 0)
            {
                GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
                popup.GetComponent<PopupMessage>().ConfigurePopup("EASTER EGG FOUND!\nGOOD JOB!\n\n+300 COINS", delegate
                {
                    ManagerStorage.Instance.SetCoins(ManagerStorage.Instance.GetCoins() + 300);
                    ManagerStorage.Instance.SetEasterEggLogo(1);
                    Destroy(popup);
                });
            }
            else
            {
                GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
                popup.GetComponent<PopupMessage>().ConfigurePopup("THERE IS ANOTHER EASTER EGG! CAN YOU FIND IT?", delegate
                {
                    Destroy(popup);
                });
            }
        }
    }
}
