/*
 * Picks the game-over screen at start: infinity mode always gets its own screen whatever
 * MyUtil.levelWin holds, and other modes split on that flag into the win or lose screen.
 */
using UnityEngine;

public class ConfigGameOver : MonoBehaviour {
    #region Cycle Life
    private void Start () {
        if (MyUtil.levelType == MyUtil.LevelType.Infinity) {
            ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.GameOverInfinity);
        }
        else if (MyUtil.levelWin) {
            ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.GameOverLevelWin);
        }
        else {
            ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.GameOverLevelLose);
        }
    }
    #endregion
}
