/*
 * Records the chosen mode in the shared MyUtil.levelType before opening the starship screen. That
 * screen's ClickChoose reads it to decide between starting the game and opening the campaign.
 */
using UnityEngine;

public class ConfigScreenMainMenuPlay : MonoBehaviour
{

    // CLICKS
    public void ClickBack()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenu);
    }

    public void ClickQuickplay()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        MyUtil.levelType = MyUtil.LevelType.Infinity;
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.ChooseStarship);
    }

    public void ClickCampaign()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        // The campaign is always entered at Level01 from here.
        MyUtil.levelType = MyUtil.LevelType.Level01;
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.ChooseStarship);
    }
}
