/*
 * Sends left-button pointer input to 2D colliders as custom messages each frame, and turns the
 * Escape (Android back) key into screen changes, quit or pause popups, or the closing of an open
 * message popup. One instance is kept across scene loads, and later copies destroy themselves in
 * Awake. The back handling reads shared state from ManagerScene (current scene and live popup
 * objects) and ManagerScreen (current and previous screen), and calls ManagerTime Pause and
 * Continue. mouseOverGameObj carries the object under the held pointer from one frame to the next
 * so that enter and leave can be detected.
 */
using UnityEngine;

public class ManagerInput : MonoBehaviour {

    // =============================================
    // STATIC VARIABLES AND METHODS
    // =============================================

    public const int MOUSE_LEFT = 0;

    // Singleton ===================
    public static ManagerInput Instance { get; private set; }

    // =============================================
    // INSTANCE VARIABLES AND METHODS
    // =============================================

    // Enum ========================
    public enum SliderType {
        Music,
        SoundEffects,
        TOTAL
    }

    /// <summary>
    /// No member has an explicit value, so each is numbered by position; inserting or reordering a
    /// member shifts the number of every later one, which matters wherever that number is stored.
    /// </summary>
    public enum ButtonType {
        MainMenu_Play,
        MainMenu_Settings,
        Settings_Back,
        Game_Pause,
        PopupPause_Close,
        PopupPause_Menu,
        PopupPause_Restart,
        PopupGameOverInfinity_Restart,
        MainMenu_Shop,
        Shop_Back,
        Shop_ItemFastBullets,
        Shop_ItemMoreBullets,
        Shop_ItemShield,
        Shop_ItemEnergyBall,
        Shop_ItemMagneticField,
        Shop_ItemStrongBullets,
        PopupGameOverInfinity_Menu,
        PopupGameOverInfinity_Shop,
        MainMenuPlay_Quickplay,
        MainMenuPlay_Campaign,
        MainMenuPlay_Back,
        Campaign_Level00,
        Campaign_Level01,
        Campaign_Level02,
        Campaign_Level03,
        Campaign_Level04,
        Campaign_Level05,
        Campaign_Level06,
        Campaign_Level07,
        Campaign_Level08,
        Campaign_Level09,
        Campaign_Level10,
        Campaign_Level11,
        Campaign_Level12,
        Campaign_Level13,
        Campaign_Level14,
        Campaign_Level15,
        Campaign_Level16,
        Campaign_Level17,
        Campaign_Level18,
        Campaign_Level19,
        Campaign_Back,
        Campaign_Shop,
        PopupGameOverLevel_Restart,
        PopupGameOverLevel_Continue,
        PopupGameOver_Restart,
        PopupGameOver_Menu,
        Ranking_Back,
        MainMenu_Ranking,
        Ranking_FacebookLogin,
        Ranking_FacebookLogout,
        Settings_Credits,
        Settings_ResetData,
        Credits_Back,
        TOTAL
    }

    public enum ButtonPopupType {
        Yes,
        No,
        Ok,
        TOTAL
    }

    /// <summary>
    /// True from the press frame until the release frame; public so other objects can read it.
    /// </summary>
    public bool isDragging = false;

    public GameObject prefabPopupPause;

    GameObject popupPauseGameObj;
    /// <summary>
    /// Object the held pointer was over on the previous frame; it becomes null after a release, so
    /// the next press starts with no previous object.
    /// </summary>
    GameObject mouseOverGameObj;

    /// <summary>
    /// The first instance to wake becomes Instance and survives scene loads; any later copy
    /// destroys its own GameObject.
    /// </summary>
    void Awake() {
        // Singleton ==========
        if (Instance == null) {
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else {
            if (this != Instance)
                Destroy(gameObject);
        }
    }

    void Update() {
        // MOUSE INPUT ==================================================
        // The 2D collider under the pointer gets CustomMouseDown on press, CustomMousePressed each
        // frame while held over it, CustomMouseEnter and CustomMouseLeave as the held pointer comes
        // onto or leaves it, and CustomMouseUp on release over it.
        if (Input.GetMouseButton(MOUSE_LEFT) || Input.GetMouseButtonUp(MOUSE_LEFT)) {
            // The mouse position is converted through Camera.main into world space, and only one
            // collider at that point is returned; if nothing is hit the target is null and the
            // sends below do nothing.
            Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            GameObject hitGameObj = (hit != null) ? hit.gameObject : null;

            // On the press frame Down is sent instead of the enter and leave check, then Pressed
            // follows in the same frame; for example, press on A gives Down and Pressed to A,
            // dragging onto B gives Leave to A, Enter and Pressed to B, and release over B gives
            // Up to B.
            if (Input.GetMouseButtonDown(MOUSE_LEFT)) {
                isDragging = true;
                SendMouseMessage(hitGameObj, "CustomMouseDown");
            }
            else if (hitGameObj != mouseOverGameObj) {
                SendMouseMessage(mouseOverGameObj, "CustomMouseLeave");
                SendMouseMessage(hitGameObj, "CustomMouseEnter");
            }

            // On release hitGameObj is cleared, so mouseOverGameObj becomes null and no Leave is
            // sent for the released object.
            if (Input.GetMouseButtonUp(MOUSE_LEFT)) {
                isDragging = false;
                SendMouseMessage(hitGameObj, "CustomMouseUp");
                hitGameObj = null;
            }
            else {
                SendMouseMessage(hitGameObj, "CustomMousePressed");
            }
            mouseOverGameObj = hitGameObj;
        }

        // BACK ANDROID INPUT ===========================================
        if (Input.GetKeyUp(KeyCode.Escape)) {
            // When the ads SDK's back handler returns true the press stops here and no screen or
            // popup changes.
            if (ChartboostSDK.CBExternal.onBackPressed())
                return;

            // Escape navigates only while no message popup is open; otherwise the else branch
            // closes that popup.
            if (ManagerScene.Instance.popupMessageGameObj == null) {
                switch (ManagerScene.Instance.actualScene) {
                    case ManagerScene.SceneType.Logo:
                    case ManagerScene.SceneType.Intro:
                        break;

                    case ManagerScene.SceneType.MainMenu:
                        // Back targets: Settings, Shop, MainMenuPlay and Ranking go to MainMenu;
                        // Campaign and ChooseStarship go to MainMenuPlay; Credits goes to
                        // Settings; GameOverInfinity does nothing.
                        switch (ManagerScreen.Instance.actualScreen) {
                            case ManagerScreen.ScreenType.MainMenu:
                                // Quit confirmation: the first action quits the application; the
                                // second resumes time, destroys the popup and clears the shared
                                // reference so the next Escape can open it again.
                                ManagerScene.Instance.popupMessageGameObj = (GameObject)Instantiate(ManagerScene.Instance.prefabPopupMessage);
                                ManagerScene.Instance.popupMessageGameObj.GetComponent<PopupMessage>().
                                                      ConfigurePopup("DO YOU WANT TO QUIT?", () => { Application.Quit(); }, () => {  ManagerTime.Instance.Continue(); Destroy(ManagerScene.Instance.popupMessageGameObj); ManagerScene.Instance.popupMessageGameObj = null; });
                                break;

                            case ManagerScreen.ScreenType.Settings:
                                ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenu);
                                break;

                            case ManagerScreen.ScreenType.Shop:
                                ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenu);
                                break;

                            case ManagerScreen.ScreenType.MainMenuPlay:
                                ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenu);
                                break;

                            case ManagerScreen.ScreenType.Campaign:
                                ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenuPlay);
                                break;

                            case ManagerScreen.ScreenType.Ranking:
                                ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenu);
                                break;

                            case ManagerScreen.ScreenType.Credits:
                                ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.Settings);
                                break;

                            case ManagerScreen.ScreenType.GameOverInfinity:
                                break;

                            case ManagerScreen.ScreenType.ChooseStarship:
                                ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenuPlay);
                                break;

                            // In the MainMenu scene, GameOverLevelLose, GameOverLevelWin and TOTAL
                            // reach this throw.
                            default:
                                throw new System.Exception("!!! ERRO !!! ManagerInput - ScreenType inexistente");
                        }
                        break;

                    case ManagerScene.SceneType.Game:
                        // Time is paused before the pause popup is created. ChangeScene calls
                        // Continue, so leaving the scene from the popup resumes time. An open pause
                        // popup is left as it is.
                        if (ManagerScene.Instance.popupPauseGameObj != null)
                            break;
                        ManagerTime.Instance.Pause();
                        ManagerScene.Instance.popupPauseGameObj = (GameObject)Instantiate(ManagerScene.Instance.prefabPopupPause);
                        break;

                    // Menu screens ignore Escape here; the three results screens leave to the
                    // MainMenu scene.
                    case ManagerScene.SceneType.GameOver:
                        switch (ManagerScreen.Instance.actualScreen) {
                            case ManagerScreen.ScreenType.MainMenu:
                            case ManagerScreen.ScreenType.Settings:
                            case ManagerScreen.ScreenType.MainMenuPlay:
                            case ManagerScreen.ScreenType.Campaign:
                            case ManagerScreen.ScreenType.Ranking:
                            case ManagerScreen.ScreenType.Credits:
                            case ManagerScreen.ScreenType.ChooseStarship:
                                break;

                            // Back to whichever results screen opened the shop, as its Back button does.
                            case ManagerScreen.ScreenType.Shop:
                                ManagerScreen.Instance.ChangeScreen(ManagerScreen.Instance.lastScreen);
                                break;

                            case ManagerScreen.ScreenType.GameOverInfinity:
                            case ManagerScreen.ScreenType.GameOverLevelLose:
                            case ManagerScreen.ScreenType.GameOverLevelWin:
                                ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.MainMenu);
                                break;

                            default:
                                throw new System.Exception("!!! ERRO !!! ManagerInput - ScreenType inexistente");
                        }
                        break;

                    // Only SceneType.TOTAL reaches this throw.
                    default:
                        throw new System.Exception("!!! ERRO !!! ManagerInput - SceneType inexistente");
                }
            }
            else {
                // With a message popup open, Escape acts like the popup's cancel: time resumes,
                // the popup is destroyed and the reference is cleared.
                ManagerTime.Instance.Continue();
                Destroy(ManagerScene.Instance.popupMessageGameObj);
                ManagerScene.Instance.popupMessageGameObj = null;
            }
        }

        // The Menu key is checked, but nothing happens when it is pressed.
        if (Input.GetKeyUp(KeyCode.Menu)) {
        }
    }

    /// <summary>
    /// SendMessage calls the named method on every component of the target; DontRequireReceiver
    /// lets objects without that method ignore it without an error.
    /// </summary>
    void SendMouseMessage(GameObject target, string message) {
        if (target != null)
            target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
    }
}
