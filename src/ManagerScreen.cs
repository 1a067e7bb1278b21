/*
 * Swaps the single active menu screen inside the current scene. ChangeScreen destroys the current
 * screen object, recording its type as lastScreen, and instantiates the prefab for the requested
 * type. ManagerInput reads actualScreen and lastScreen for back navigation, so that record must
 * stay correct. A separate log popup showing MyUtil.logText is toggled on and off, and one
 * instance is kept across scene loads.
 */
using UnityEngine;

public class ManagerScreen : MonoBehaviour {
	// Singleton ========
	public static ManagerScreen Instance {get;private set;}
	
	// =============================================
	// INSTANCE VARIABLES AND METHODS
	// =============================================
	// Enum =================
	public enum ScreenType {
        MainMenu,
        Settings,
        Shop,
        MainMenuPlay,
        Campaign,
        Ranking,
        Credits,
        GameOverInfinity,
        ChooseStarship,
        GameOverLevelLose,
        GameOverLevelWin,
        TOTAL
	}

    /// <summary>
    /// The single screen object instantiated by the last ChangeScreen call.
    /// </summary>
    private GameObject actualScreenObject = null;
    public ManagerScreen.ScreenType actualScreen;
    /// <summary>
    /// Updated only when a screen object exists to destroy; for example, opening Shop from
    /// GameOverInfinity sets it to GameOverInfinity, and Escape in Shop returns there.
    /// </summary>
    public ManagerScreen.ScreenType lastScreen;

    public GameObject PrefabScreenMainMenu;
    public GameObject PrefabScreenSettings;
    public GameObject PrefabScreenShop;
    public GameObject PrefabScreenMainMenuPlay;
    public GameObject PrefabScreenCampaign;
    public GameObject PrefabScreenRanking;
    public GameObject PrefabScreenCredits;
    public GameObject PrefabScreenGameOverInfinity;
    public GameObject PrefabScreenChooseStarship;
    public GameObject PrefabScreenGameOverLevelLose;
    public GameObject PrefabScreenGameOverLevelWin;

    public GameObject PrefabPopupLog;
    private GameObject popupLogGameObj= null;

    public ManagerScreen.ScreenType whichScreenToGo;

    void Awake() {
		// Singleton ==========
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad( this );
		}
		else {
			if (this != Instance) {
				Destroy( this.gameObject );
			}
        }
    }

    public void ChangeScreen(ManagerScreen.ScreenType screenToGo) {
        DestroyActualScreen();
        // Set before the switch, so an invalid value throws after the old screen has already been
        // destroyed.
        actualScreen = screenToGo;

        switch (screenToGo) {
            case ManagerScreen.ScreenType.MainMenu:
                actualScreenObject = (GameObject)Instantiate(PrefabScreenMainMenu);
                break;
            case ManagerScreen.ScreenType.Settings:
                actualScreenObject = (GameObject)Instantiate(PrefabScreenSettings);
                break;
            case ManagerScreen.ScreenType.Shop:
                actualScreenObject = (GameObject)Instantiate(PrefabScreenShop);
                break;
            case ManagerScreen.ScreenType.MainMenuPlay:
                actualScreenObject = (GameObject)Instantiate(PrefabScreenMainMenuPlay);
                break;
            case ManagerScreen.ScreenType.Campaign:
                actualScreenObject = (GameObject)Instantiate(PrefabScreenCampaign);
                break;
            case ManagerScreen.ScreenType.Ranking:
                actualScreenObject = (GameObject)Instantiate(PrefabScreenRanking);
                break;
            case ManagerScreen.ScreenType.Credits:
                actualScreenObject = (GameObject)Instantiate(PrefabScreenCredits);
                break;
            case ManagerScreen.ScreenType.GameOverInfinity:
                actualScreenObject = (GameObject)Instantiate(PrefabScreenGameOverInfinity);
                break;
            case ManagerScreen.ScreenType.ChooseStarship:
                actualScreenObject = (GameObject)Instantiate(PrefabScreenChooseStarship);
                break;
            case ManagerScreen.ScreenType.GameOverLevelLose:
                actualScreenObject = (GameObject)Instantiate(PrefabScreenGameOverLevelLose);
                break;
            case ManagerScreen.ScreenType.GameOverLevelWin:
                actualScreenObject = (GameObject)Instantiate(PrefabScreenGameOverLevelWin);
                break;
            default:
                throw new System.Exception("!!! ERRO !!! ManagerScreen - Screen inexistente");
        }
    }

    /// <summary>
    /// Public so callers can remove the current screen without opening another; lastScreen still
    /// records it.
    /// </summary>
    public void DestroyActualScreen() {
        if(actualScreenObject != null) {
            lastScreen = actualScreen;
            Destroy(actualScreenObject);
        }
    }

    /// <summary>
    /// Toggles the log popup: the first call creates it filled with MyUtil.logText, and the next
    /// call destroys it and clears the reference.
    /// </summary>
    public void ShowOrCloseLog() {
        if(popupLogGameObj == null) {
            popupLogGameObj = (GameObject)Instantiate(PrefabPopupLog);
            popupLogGameObj.GetComponent<ConfigPopupLog>().Configure(MyUtil.logText);
        }
        else {
            Destroy(popupLogGameObj);
            popupLogGameObj = null;
        }
    }
}
