/*
 * Tracks the current scene and loads scenes by name, computes the playfield size in world units
 * from the screen's aspect ratio, and holds popup prefabs together with the live popup objects
 * that ManagerInput and others create, read and clear. One instance is kept across scene loads,
 * and later copies destroy themselves. ChangeScene always resumes time before it loads, so a
 * paused game is not carried into the next scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManagerScene : MonoBehaviour {
    // =============================================
    // STATIC VARIABLES AND METHODS
    // =============================================
    const int GAME_SCREEN_WIDTH = 720;
    /// <summary>
    /// Converts pixels to world units: 720 pixels become 7.2 units, and half of that is the fixed
    /// unityWidth of 3.6.
    /// </summary>
    const float CAMERA_PIXEL_PER_METER = 100f;

    // Singleton ========
    public static ManagerScene Instance {get;private set;}

    // =============================================
    // INSTANCE VARIABLES AND METHODS
    // =============================================
    // Enum =================
    public enum SceneType {
        Logo,
        Intro,
        MainMenu,
        Game,
        GameOver,
        TOTAL
    }

    public float unityWidth;
    public float unityHeight;

    public List<SceneType> scenesHistoric = new List<SceneType>();
    /// <summary>
    /// Stays TOTAL until the first ChangeScene call.
    /// </summary>
    public SceneType actualScene = SceneType.TOTAL;

    public GameObject prefabPopupMessage;
    public GameObject popupMessageGameObj {get; set;}

    public GameObject prefabPopupPause;
    public GameObject popupPauseGameObj {get; set;}

    public GameObject prefabPopupInsertName;
    public GameObject popupInsertNameGameObj {get; set;}

    public GameObject prefabPopupInsertEmail;
    public GameObject popupInsertEmailGameObj {get; set;}

    void Awake() {
        // Singleton ==========
        if (Instance == null) {
            Instance = this;
            DontDestroyOnLoad (this);
        }
        else {
            if (this != Instance) {
                Destroy(gameObject);
            }
        }
    }

    // Use this for initialization
    void Start () {
        // Keeps the device screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        float resolution = (float)Screen.height / Screen.width;
        // Height in pixels if the screen were scaled to be 720 wide; for a 1080x1920 screen,
        // resolution is 1.7778, height is 1280, and unityHeight is 1280 / 100 / 2 = 6.4.
        float height = GAME_SCREEN_WIDTH * resolution;
        unityWidth = 3.6f;
        unityHeight = height / CAMERA_PIXEL_PER_METER / 2;
    }

    public void ChangeScene(SceneType sceneToGo) {
        ManagerTime.Instance.Continue();

        // Set before the switch, so for an invalid value the field has already changed when the
        // exception is thrown.
        actualScene = sceneToGo;

        switch (sceneToGo) {
            case SceneType.Logo:
                // Loads by name, so each string must match a scene included in the build.
                Application.LoadLevel("Logo");
                break;

            case SceneType.Intro:
                Application.LoadLevel("Intro");
                break;

            case SceneType.MainMenu:
                Application.LoadLevel("MainMenu");
                break;

            case SceneType.Game:
                Application.LoadLevel("Game");
                break;

            case SceneType.GameOver:
                Application.LoadLevel("GameOver");
                break;

            default:
                throw new System.Exception("!!! ERRO !!! ManagerScene - Scene inexistente");
        }
    }
}
