/*
 * Runs the end-of-match screen for infinity mode. Start credits the match coins, saves a new
 * distance record if the old one was beaten, shows how many items can be bought and switches the
 * music. After one second a chain of tween callbacks counts up the coins, then the distance, and
 * then, only on a new record, plays the record animation and opens the name popup.
 */
using UnityEngine;

public class ConfigGameOverInfinity : MonoBehaviour {
    #region Fields
    public TweenNumber scriptTweenCoins;
    public TweenNumber scriptTweenDistance;
    public TweenScaleTextTK2D scriptTweenRecord;
    public tk2dTextMesh textMeshRecordDistance;
    private bool wasNewRecord;

    public tk2dTextMesh textAmountItemCanBuy;
    #endregion

    #region Cycle Life
    // Use this for initialization
    private void Start () {
        ManagerStorage storage = ManagerStorage.Instance;
        
        // Written before the record is updated, so the text shows the previous record until
        // ConfigureNewRecord rewrites it. Example: with a record of 500 and a match of 620, it
        // shows 500, saves 620, and shows 620 after the distance tween.
        textMeshRecordDistance.text = storage.GetRecordDistance().ToString();

        // While MyUtil.alreadyGotCoins stays set, running Start again does not credit the same
        // match's coins a second time.
        if (!MyUtil.alreadyGotCoins) {
            MyUtil.alreadyGotCoins = true;
            storage.SetCoins(storage.GetCoins() + MyUtil.matchAmountCoins);
        }
        // Strictly greater: matching the record exactly does not count as a new record.
        if (MyUtil.matchDistance > storage.GetRecordDistance()) {
            wasNewRecord = true;
            storage.SetRecordDistance(MyUtil.matchDistance);
        }

        StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(1, ConfigureCoins));

        int amountItemCanBuy = MyUtil.GetAmountItemCanBuy();
        if (amountItemCanBuy == 0) {
            // A count of zero hides the counter's parent object.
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
    public void ConfigureCoins(){
        scriptTweenCoins.Configure(TweenStatic.TweenType.EaseOut, 0, MyUtil.matchAmountCoins, 1, true, false, false, ConfigureDistance);
        scriptTweenCoins.Play(0);

        // The counting sound is skipped for 3 coins or fewer, while the distance tween always
        // plays it.
        if (MyUtil.matchAmountCoins > 3) {
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.Counting);
        }
    }

    public void ConfigureDistance() {
        scriptTweenDistance.Configure(TweenStatic.TweenType.EaseOut, 0, MyUtil.matchDistance, 1, true, false, false, ConfigureNewRecord);
        scriptTweenDistance.Play(0);
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.Counting);
    }

    public void ConfigureNewRecord() {
        if (wasNewRecord) {
            scriptTweenRecord.Configure(TweenStatic.TweenType.BounceOut, Vector3.zero, new Vector3(0.45f, 0.45f, 0.45f), 1.5f, false, null);
            scriptTweenRecord.Play(0);
            textMeshRecordDistance.text = ManagerStorage.Instance.GetRecordDistance().ToString();
            Instantiate(ManagerScene.Instance.prefabPopupInsertName);
        }
    }

    public void ClickRestart() {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
    }

    public void ClickRanking() {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        ManagerScreen.Instance.whichScreenToGo = ManagerScreen.ScreenType.Ranking;
        ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.MainMenu);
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
