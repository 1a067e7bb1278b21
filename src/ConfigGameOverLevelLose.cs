/*
 * End-of-match screen for a lost level. Start credits the match coins once, shows how many items
 * can be bought and switches to the menu music, and after one second it counts the coin text up
 * from 0. Unlike the infinity screen it tracks no distance or record, and the coin tween ends with
 * no callback.
 */
using UnityEngine;

public class ConfigGameOverLevelLose : MonoBehaviour {
    #region Fields
    public TweenNumber scriptTweenCoins;

    public tk2dTextMesh textAmountItemCanBuy;
    #endregion

    #region Cycle Life
    // Use this for initialization
    private void Start () {
        ManagerStorage storage = ManagerStorage.Instance;
        
        // The shared MyUtil.alreadyGotCoins flag guards the credit, so the coins are added only
        // while the flag is still clear.
        if (!MyUtil.alreadyGotCoins) {
            MyUtil.alreadyGotCoins = true;
            storage.SetCoins(storage.GetCoins() + MyUtil.matchAmountCoins);
        }

        StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(1, ConfigureCoins));
        
        int amountItemCanBuy = MyUtil.GetAmountItemCanBuy();
        // A count of zero hides the counter's parent object; otherwise the parent is shown with
        // the count.
        if(amountItemCanBuy == 0) {
            textAmountItemCanBuy.transform.parent.gameObject.SetActive(false);
        }
        else {
            textAmountItemCanBuy.transform.parent.gameObject.SetActive(true);
            textAmountItemCanBuy.text = amountItemCanBuy.ToString();
        }

        ManagerAudio.Instance.PlayMusicWithFade(ManagerAudio.MusicType.MainMenu);
    }
    #endregion

    #region Custom Functions
    public void ConfigureCoins() {
        scriptTweenCoins.Configure(TweenStatic.TweenType.EaseOut, 0, MyUtil.matchAmountCoins, 1, true, false, false, null);
        scriptTweenCoins.Play(0);

        // No counting sound is played for 3 coins or fewer.
        if (MyUtil.matchAmountCoins > 3) {
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.Counting);
        }
    }

    public void ClickRestart() {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
    }

    public void ClickMenu() {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScreen.Instance.whichScreenToGo = ManagerScreen.ScreenType.MainMenu;
        ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.MainMenu);
    }

    public void ClickShop() {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.Shop);
    }
    #endregion
}
