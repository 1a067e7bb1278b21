// The scenes and prefabs that the Unity editor would hold, built in code: every object with the
// components and wired fields that its scripts use. Art is a blank placeholder (plain sprites),
// sound a named clip with no data.
using System.Linq;
using UnityEngine;

public sealed partial class Player
{
    /// <summary>
    /// Size of both colliders that Button gives every button; popup message buttons use it too.
    /// </summary>
    const float ButtonWidth = 1.6f, ButtonHeight = 0.6f;

    /// <summary>
    /// Set by the constructor before the first load, and handed to ConfigTest each time the Test
    /// scene is built.
    /// </summary>
    string testSceneToGo;
    /// <summary>
    /// Built on the first Managers call and reused by every later scene, so all scenes share one
    /// set of templates.
    /// </summary>
    Prefabs prefabs;

    /// <summary>
    /// Holds every template that managers and scripts copy from, filled in by BuildPrefabs and
    /// GamePrefabs.
    /// </summary>
    sealed class Prefabs
    {
        public GameObject popupMessage, popupPause, popupInsertName, popupInsertEmail, popupLog, people;
        public GameObject screenMainMenu, screenSettings, screenShop, screenMainMenuPlay, screenCampaign, screenRanking,
            screenCredits, screenGameOverInfinity, screenChooseStarship, screenGameOverLevelLose, screenGameOverLevelWin;
        public GameObject starBackground, textGameOver, textGetItem, textGetCoin, explosion, sparks, dynamiteExplosion, coin,
            energyBall, friendShot, enemyShotLine, enemyShotFollow, stone;
        public GameObject[] shots, ships, enemies, items;
    }

    /// <summary>
    /// Each name maps to a builder that the engine runs when that scene loads. Every builder calls
    /// Managers first, because Background and the screens need the prefabs it creates.
    /// </summary>
    void RegisterScenes()
    {
        Engine.RegisterScene("Logo", () =>
        {
            Managers();
            GameObject logo = Go("Logo");
            // The logo starts fully transparent, and the tween on the same object is the one
            // ConfigLogo is given.
            logo.AddComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            Go("ConfigLogo").AddComponent<ConfigLogo>().scriptTween = logo.AddComponent<TweenAlphaTK2D>();
        });
        Engine.RegisterScene("Intro", () =>
        {
            Managers();
            Go("ConfigIntro").AddComponent<ConfigIntro>();
        });
        Engine.RegisterScene("MainMenu", () =>
        {
            GameObject screenManager = Managers();
            Background();
            Go("ConfigMainMenu").AddComponent<ConfigMainMenu>();
            // The scene's log button sends to the ManagerScreen that stays; it stands above the log popup.
            Button(null, "Log", -3f, 6f, ManagerScreen.Instance != null ? ManagerScreen.Instance.gameObject : screenManager, "ShowOrCloseLog", -5f);
        });
        // The Game scene is large, so its builder is a method of its own.
        Engine.RegisterScene("Game", BuildGame);
        Engine.RegisterScene("GameOver", () =>
        {
            Managers();
            Background();
            Go("ConfigGameOver").AddComponent<ConfigGameOver>();
        });
        Engine.RegisterScene("Test", () =>
        {
            Managers();
            // ConfigTest receives the scene that the player options asked for.
            Go("ConfigTest").AddComponent<ConfigTest>().SceneToGo = testSceneToGo;
        });
    }

    #region Helpers
    /// <summary>
    /// Creates an object, optionally parented, with x, y and z as its local position relative to
    /// that parent.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Shorthand that every helper here uses to add a typed component.
    /// </summary>
    static T With<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();

    /// <summary>
    /// The text sits 0.01 nearer the camera than its parent, so it lies in front of the sprite it
    /// labels.
    /// </summary>
    static tk2dTextMesh Text(GameObject parent, string name, float x, float y, string text = "")
    {
        tk2dTextMesh mesh = With<tk2dTextMesh>(Go(name, parent, x, y, -0.01f));
        mesh.text = text;
        return mesh;
    }

    /// <summary>
    /// Puts a sprite of the chosen tk2d type on a new child object at the given local position.
    /// </summary>
    static T Sprite<T>(GameObject parent, string name, float x, float y) where T : tk2dBaseSprite, new() => With<T>(Go(name, parent, x, y));

    static BoxCollider2D Box2D(GameObject go, float width, float height)
    {
        BoxCollider2D box = With<BoxCollider2D>(go);
        box.size = new Vector2(width, height);
        return box;
    }

    /// <summary>
    /// Gives every 3D box a depth of 0.2 so it has volume along z.
    /// </summary>
    static BoxCollider Box3D(GameObject go, float width, float height)
    {
        BoxCollider box = With<BoxCollider>(go);
        box.size = new Vector3(width, height, 0.2f);
        return box;
    }

    /// <summary>A tk2d button that sends method to target on release, and shrinks while pressed.</summary>
    static GameObject Button(GameObject parent, string name, float x, float y, GameObject target, string method, float z = 0)
    {
        // The new object gets a sprite, a 3D box and a 2D box of the same size, a tk2dUIItem that
        // sends method on release, and a ButtonScaleTK2D.
        GameObject button = Go(name, parent, x, y, z);
        With<tk2dSprite>(button);
        Box3D(button, ButtonWidth, ButtonHeight);
        Box2D(button, ButtonWidth, ButtonHeight);
        tk2dUIItem item = With<tk2dUIItem>(button);
        item.sendMessageTarget = target;
        item.SendMessageOnReleaseMethodName = method;
        // The caption is the upper-cased name, in a child named Label, which Show leaves out.
        With<ButtonScaleTK2D>(button).textMesh = Text(button, "Label", 0, 0, name.ToUpper());
        return button;
    }

    /// <summary>A badge that counts what can be bought; the scripts hide its parent at zero.</summary>
    static tk2dTextMesh Badge(GameObject parent, float x, float y) => Text(Go("Badge", parent, x, y, -0.02f), "BadgeCount", 0, 0);

    /// <summary>Covers the screen behind a popup, so the pointer reaches nothing beneath it.</summary>
    static void Blocker(GameObject popup)
    {
        // At z 0.5 it lies behind the popup's own content at local z 0. Its box is 7.2 by 12.8,
        // the whole screen area, in 70% opaque black.
        GameObject background = Go("Background", popup, 0, 0, 0.5f);
        With<tk2dSprite>(background).color = new Color(0, 0, 0, 0.7f);
        Box3D(background, 7.2f, 12.8f);
        Box2D(background, 7.2f, 12.8f);
    }

    static tk2dUIScrollbar Scrollbar(GameObject parent, string name, float y, GameObject target, string method)
    {
        // Always centred at x 0; the scrollbar sends method to target when it scrolls.
        tk2dUIScrollbar bar = With<tk2dUIScrollbar>(Go(name, parent, 0, y));
        bar.sendMessageTarget = target;
        bar.SendMessageOnScrollMethodName = method;
        return bar;
    }

    /// <summary>
    /// Every template in this file passes through here before a scene or script receives it.
    /// </summary>
    static GameObject Prefab(GameObject go) => Engine.KeepAsPrefab(go);

    /// <summary>The icon a popup or screen shows while it waits for the scores server.</summary>
    static GameObject WaitingIcon(GameObject parent, float y)
    {
        // Carries the Waiting script and a sprite, as a child at the given height.
        GameObject waiting = Go("Waiting", parent, 0, y);
        With<Waiting>(waiting);
        With<tk2dSprite>(waiting);
        return waiting;
    }

    /// <summary>
    /// Alpha tweens from 1 over 0.5 s with ease-out, starts at once and destroys the object at the
    /// end. Explosion, Sparks and DynamiteExplosion are all built this way.
    /// </summary>
    static GameObject Fader(string name)
    {
        GameObject go = Go(name);
        With<tk2dSprite>(go);
        TweenAlphaTK2D fade = With<TweenAlphaTK2D>(go);
        fade.TweenType = TweenStatic.TweenType.EaseOut;
        fade.AlphaInitial = 1f;
        fade.Duration = 0.5f;
        fade.IsPlaying = true;
        fade.destroyOnEnd = true;
        return Prefab(go);
    }
    #endregion

    #region Managers
    /// <summary>
    /// The managers every scene holds; those that stay keep their first copy. Gives the scene's
    /// ManagerScreen object.
    /// </summary>
    GameObject Managers()
    {
        // Every call builds a full new set of manager objects, even when earlier copies are still
        // present.
        GameObject audioObject = Go("ManagerAudio");
        ManagerAudio audio = With<ManagerAudio>(audioObject);
        // Five separate AudioSources on one object, one for each channel the manager names.
        audio.audioMusic = With<AudioSource>(audioObject);
        audio.audioMain = With<AudioSource>(audioObject);
        audio.audioExplosionSpaceship = With<AudioSource>(audioObject);
        audio.audioExplosionBox = With<AudioSource>(audioObject);
        audio.audioTakeDamage = With<AudioSource>(audioObject);
        // Reflection gives every public AudioClip field of ManagerAudio a clip named after the
        // field, so no clip the scripts read is null.
        foreach (var field in typeof(ManagerAudio).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(audio, new AudioClip(field.Name));

        // Templates are built only once, and the settings Mute button aims at the ManagerAudio
        // present at that time: the existing instance's object, or else the one just built.
        if (prefabs == null) prefabs = BuildPrefabs(ManagerAudio.Instance != null ? ManagerAudio.Instance.gameObject : audioObject);

        // The popup templates go to ManagerScene.
        ManagerScene scene = With<ManagerScene>(Go("ManagerScene"));
        scene.prefabPopupMessage = prefabs.popupMessage;
        scene.prefabPopupPause = prefabs.popupPause;
        scene.prefabPopupInsertName = prefabs.popupInsertName;
        scene.prefabPopupInsertEmail = prefabs.popupInsertEmail;

        // The screen manager gets one template per screen, plus the log popup.
        GameObject screenObject = Go("ManagerScreen");
        ManagerScreen screen = With<ManagerScreen>(screenObject);
        screen.PrefabScreenMainMenu = prefabs.screenMainMenu;
        screen.PrefabScreenSettings = prefabs.screenSettings;
        screen.PrefabScreenShop = prefabs.screenShop;
        screen.PrefabScreenMainMenuPlay = prefabs.screenMainMenuPlay;
        screen.PrefabScreenCampaign = prefabs.screenCampaign;
        screen.PrefabScreenRanking = prefabs.screenRanking;
        screen.PrefabScreenCredits = prefabs.screenCredits;
        screen.PrefabScreenGameOverInfinity = prefabs.screenGameOverInfinity;
        screen.PrefabScreenChooseStarship = prefabs.screenChooseStarship;
        screen.PrefabScreenGameOverLevelLose = prefabs.screenGameOverLevelLose;
        screen.PrefabScreenGameOverLevelWin = prefabs.screenGameOverLevelWin;
        screen.PrefabPopupLog = prefabs.popupLog;

        // ManagerInput gets its own reference to the pause popup template, the same one
        // ManagerScene holds.
        With<ManagerInput>(Go("ManagerInput")).prefabPopupPause = prefabs.popupPause;
        With<ManagerStorage>(Go("ManagerStorage"));
        With<ManagerTime>(Go("ManagerTime"));
        // Every scene's server manager is pointed at the same scores URL.
        With<ManagerServer>(Go("ManagerServer"))._urlWebapi = scoresUrl;
        With<ManagerChartboost>(Go("ManagerChartboost"));
        With<ManagerItens>(Go("ManagerItens"));
        // Returned so the MainMenu scene can aim its Log button at this object when no earlier
        // ManagerScreen remains.
        return screenObject;
    }

    void Background()
    {
        // Reads prefabs, so it must run after Managers in the same scene.
        With<ManagerBackground>(Go("ManagerBackground")).prefabStarBackground = prefabs.starBackground;
    }
    #endregion

    #region Game
    void BuildGame()
    {
        Managers();
        Background();

        // Enemies appear at y 6.9, 0.5 above the top edge of the 12.8-high area the popup blockers
        // cover.
        GameObject spawnPointTop = Go("SpawnPointTop", null, 0, 6.9f);
        GameObject pointToStart = Go("StartPoint", null, 0, -2.5f);
        // Tagged, given a 7.2-wide strip collider and left inactive. ManagerGame holds it through
        // pointToStart and decides when it turns on.
        pointToStart.tag = "StartPoint";
        Box2D(pointToStart, 7.2f, 0.4f);
        pointToStart.SetActive(false);

        ManagerGame game = With<ManagerGame>(Go("ManagerGame"));
        game.prefabTextGameOver = prefabs.textGameOver;
        // prefabStarship0 to 4 follow the order of prefabs.ships, so index n is ship n.
        game.prefabStarship0 = prefabs.ships[0];
        game.prefabStarship1 = prefabs.ships[1];
        game.prefabStarship2 = prefabs.ships[2];
        game.prefabStarship3 = prefabs.ships[3];
        game.prefabStarship4 = prefabs.ships[4];
        // Distance and DistanceBack share one position, so one text lies over the other.
        game.textDistance = Text(null, "Distance", 2.4f, 6f, "0 LY");
        game.textDistanceBack = Text(null, "DistanceBack", 2.4f, 6f);
        game.textMeshAmountCoins = Text(null, "Coins", -2.4f, 6f, "0");
        // Two star layers at z 1 and 1.5 lie behind the play area; the farther one has half the
        // parallax (0.05 against 0.1).
        game.backgroundStars = With<BackgroundStars>(Go("BackgroundStars", null, 0, 0, 1f));
        game.backgroundStars.parallax = 0.1f;
        game.backgroundStars2 = With<BackgroundStars>(Go("BackgroundStars2", null, 0, 0, 1.5f));
        game.backgroundStars2.parallax = 0.05f;
        game.pointToStart = pointToStart;

        ManagerSpawn spawn = With<ManagerSpawn>(Go("ManagerSpawn"));
        spawn.spawnPointTop = spawnPointTop.transform;
        spawn.prefabEnemies = prefabs.enemies;
        spawn.prefabStone = prefabs.stone;
        spawn.prefabItens = prefabs.items;

        GameObject config = Go("ConfigGame");
        With<ConfigGame>(config);
        // Pause sends ClickPause to the ConfigGame object. Its z of -1 puts it nearer the camera
        // than the touch ships' full-screen areas.
        Button(null, "Pause", 3f, 5.2f, config, "ClickPause", -1f);
    }
    #endregion

    #region Prefabs
    /// <summary>
    /// Order matters: People is built before Ranking, which copies it, and GamePrefabs runs last,
    /// filling the rest of p.
    /// </summary>
    Prefabs BuildPrefabs(GameObject audioObject)
    {
        var p = new Prefabs();
        p.popupMessage = PopupMessagePrefab();
        p.popupPause = PopupPausePrefab();
        p.popupInsertName = PopupInsertPrefab<ConfigPopupInsertName>("PopupInsertName");
        p.popupInsertEmail = PopupInsertPrefab<ConfigPopupInsertEmail>("PopupInsertEmail");
        p.popupLog = PopupLogPrefab();
        p.people = PeoplePrefab();
        p.screenMainMenu = ScreenMainMenu();
        // Passed on so the settings Mute button sends to the audio manager and not to the screen.
        p.screenSettings = ScreenSettings(audioObject);
        p.screenShop = ScreenShop();
        p.screenMainMenuPlay = ScreenMainMenuPlay();
        p.screenCampaign = ScreenCampaign();
        p.screenRanking = ScreenRanking(p.people);
        p.screenCredits = ScreenCredits();
        p.screenGameOverInfinity = ScreenGameOverInfinity();
        p.screenChooseStarship = ScreenChooseStarship();
        p.screenGameOverLevelLose = ScreenGameOverLevelLose();
        p.screenGameOverLevelWin = ScreenGameOverLevelWin();
        GamePrefabs(p);
        return p;
    }

    static GameObject PopupMessagePrefab()
    {
        // The popup root at z -2 lies in front of screens and game objects at 0.
        GameObject root = Go("PopupMessage", null, 0, 0, -2f);
        Blocker(root);
        PopupMessage popup = With<PopupMessage>(root);
        popup.textMessage = Text(root, "Message", 0, 1f);
        // Popup buttons get only a 2D box and a PopupMessageButton that knows its popup and answer
        // type, not a tk2dUIItem like Button. They darken to 0.6 grey while pressed.
        GameObject PopupButton(string name, float x, ManagerInput.ButtonPopupType type)
        {
            GameObject button = Go(name, root, x, -1f);
            With<tk2dSprite>(button);
            Box2D(button, ButtonWidth, ButtonHeight);
            PopupMessageButton script = With<PopupMessageButton>(button);
            script.type = type;
            script.scriptPopup = popup;
            With<ButtonColorTK2D>(button).ColorOnPressed = new Color(0.6f, 0.6f, 0.6f, 1f);
            Text(button, "Label", 0, 0, name.ToUpper());
            return button;
        }
        popup.buttonOk = PopupButton("Ok", 0, ManagerInput.ButtonPopupType.Ok);
        popup.buttonYes = PopupButton("Yes", -1f, ManagerInput.ButtonPopupType.Yes);
        popup.buttonNo = PopupButton("No", 1f, ManagerInput.ButtonPopupType.No);
        return Prefab(root);
    }

    static GameObject PopupPausePrefab()
    {
        GameObject root = Go("PopupPause", null, 0, 0, -2f);
        Blocker(root);
        ConfigPopupPause config = With<ConfigPopupPause>(root);
        Text(root, "Title", 0, 3f, "PAUSE");
        // Both sliders send their changes to the popup root, where ConfigPopupPause is.
        config.progressBarMusic = Scrollbar(root, "MusicVolume", 1.5f, root, "OnSliderMusicChanges");
        config.progressBarSoundFx = Scrollbar(root, "EffectsVolume", 0.5f, root, "OnSliderSoundChanges");
        Button(root, "Close", 0, -1f, root, "ClickClose");
        Button(root, "Menu", 0, -2f, root, "ClickMenu");
        Button(root, "Restart", 0, -3f, root, "ClickRestart");
        return Prefab(root);
    }

    /// <summary>
    /// Builds both insert popups from one template by setting their fields by name.
    /// </summary>
    static GameObject PopupInsertPrefab<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject root = Go(name, null, 0, 0, -2f);
        Blocker(root);
        T config = With<T>(root);
        GameObject waiting = WaitingIcon(root, 2f);
        // Both popups name their fields alike.
        typeof(T).GetField("textStatus").SetValue(config, Text(root, "Status", 0, 1f));
        typeof(T).GetField("textInput").SetValue(config, With<tk2dUITextInput>(Go("Input", root, 0, 0)));
        typeof(T).GetField("popup").SetValue(config, root);
        typeof(T).GetField("waiting").SetValue(config, waiting);
        Button(root, "Ok", -1f, -1.5f, root, "ClickOk");
        Button(root, "Cancel", 1f, -1.5f, root, "ClickCancel");
        return Prefab(root);
    }

    static GameObject PopupLogPrefab()
    {
        // At z -3, the log popup lies in front of the other popups at -2.
        GameObject root = Go("PopupLog", null, 0, 0, -3f);
        Blocker(root);
        With<ConfigPopupLog>(root).textLog = Text(root, "LogText", 0, 0);
        return Prefab(root);
    }

    static GameObject PeoplePrefab()
    {
        // A ranking row with three columns, at x -2.4, 0 and 2.4: position, name and score.
        GameObject root = Go("People");
        ConfigPeople people = With<ConfigPeople>(root);
        people.sprite = With<tk2dSlicedSprite>(root);
        people.textMeshPosition = Text(root, "Position", -2.4f, 0);
        people.textMeshName = Text(root, "Name", 0, 0);
        people.textMeshScore = Text(root, "Score", 2.4f, 0);
        return Prefab(root);
    }

    static GameObject ScreenMainMenu()
    {
        GameObject root = Go("ScreenMainMenu");
        With<ConfigScreenMainMenu>(root);
        With<ConfigCoins>(root).textMeshAmount = Text(root, "Coins", -2.4f, 5.2f);
        Button(root, "Play", 0, 1f, root, "ClickPlay");
        GameObject shop = Button(root, "Shop", 0, 0, root, "ClickShop");
        // The badge sits at the Shop button's upper right, 0.9 across and 0.3 up.
        root.GetComponent<ConfigScreenMainMenu>().textAmountItemCanBuy = Badge(shop, 0.9f, 0.3f);
        Button(root, "Ranking", 0, -1f, root, "ClickRanking");
        Button(root, "Settings", 0, -2f, root, "ClickSettings");
        Button(root, "Secret", 2.6f, -5.6f, root, "ClickButtonSecret");
        return Prefab(root);
    }

    static GameObject ScreenSettings(GameObject audioObject)
    {
        GameObject root = Go("ScreenSettings");
        ConfigScreenSettings config = With<ConfigScreenSettings>(root);
        config.progressBarMusic = Scrollbar(root, "MusicVolume", 3f, root, "OnSliderMusicChanges");
        config.progressBarSoundFx = Scrollbar(root, "EffectsVolume", 2.2f, root, "OnSliderSoundChanges");
        config.textVersion = Text(root, "Version", 0, -5.6f);

        // Each slider is a bar sprite at z 0.1 behind a handle whose SliderGeneric moves it
        // between x -1.5 and 1.5 and knows the bar.
        SliderGeneric Slider(string name, float y, ManagerInput.SliderType type)
        {
            GameObject statusBar = Go(name + "Bar", root, 0, y, 0.1f);
            tk2dSlicedSprite bar = With<tk2dSlicedSprite>(statusBar);
            // The bar measures 300 by 20, with a left border of 0.05.
            bar.dimensions = new Vector2(300, 20);
            bar.borderLeft = 0.05f;
            GameObject handle = Go(name, root, 0, y);
            With<tk2dSprite>(handle);
            Box2D(handle, 0.4f, 0.4f);
            SliderGeneric slider = With<SliderGeneric>(handle);
            slider.type = type;
            slider.PosXMin = -1.5f;
            slider.PosXMax = 1.5f;
            slider.StatusBarGameObj = statusBar;
            return slider;
        }
        Slider("MusicSlider", 1.2f, ManagerInput.SliderType.Music);
        Slider("EffectsSlider", 0.4f, ManagerInput.SliderType.SoundEffects);

        // Mute sends SetMute to the audio manager object instead of the settings root.
        GameObject mute = Button(root, "Mute", 0, -0.6f, audioObject, "SetMute");
        ButtonSwitchTK2D mute_switch = With<ButtonSwitchTK2D>(mute);
        mute_switch.spriteNameOn = "button_sound_off";
        mute_switch.spriteNameOff = "button_sound_on";
        // The button starts on the "sound on" sprite, which is the switch's spriteNameOff.
        mute.GetComponent<tk2dSprite>().spriteId = mute.GetComponent<tk2dSprite>().GetSpriteIdByName("button_sound_on");

        Button(root, "Credits", 0, -1.6f, root, "ClickCredits");
        Button(root, "ResetData", 0, -2.6f, root, "ClickResetData");
        Button(root, "Back", 0, -3.6f, root, "ClickBack");
        return Prefab(root);
    }

    static GameObject ScreenShop()
    {
        GameObject root = Go("ScreenShop");
        ConfigScreenShop config = With<ConfigScreenShop>(root);
        With<ConfigCoins>(root).textMeshAmount = Text(root, "Coins", -2.4f, 5.2f);
        (ManagerItens.ItemType type, string name, string method)[] rows =
        {
            (ManagerItens.ItemType.ItemFastShot, "FastBullets", "ClickBuyFastBullets"),
            (ManagerItens.ItemType.ItemMoreShots, "MoreBullets", "ClickBuyMoreBullets"),
            (ManagerItens.ItemType.ItemShield, "Shield", "ClickBuyShield"),
            (ManagerItens.ItemType.ItemFriendShip, "EnergyBall", "ClickBuyEnergyBall"),
            (ManagerItens.ItemType.ItemMagnetic, "Magnetic", "ClickBuyMagnetic"),
            (ManagerItens.ItemType.ItemUltraShot, "StrongBullets", "ClickBuyStrongBullets"),
        };
        // Six rows, 1.3 apart from y 4 downward: 4, 2.7, 1.4, 0.1, -1.2, -2.5.
        for (int i = 0; i < rows.Length; i++)
        {
            float y = 4f - 1.3f * i;
            GameObject row = Go(rows[i].name, root, 0, y);
            ButtonItem item = With<ButtonItem>(row);
            item.type = rows[i].type;
            item.textMeshDescription = Text(row, rows[i].name + "Description", -0.8f, 0.3f);
            item.textMeshPrice = Text(row, rows[i].name + "Price", 2.4f, 0.3f);
            // Three level marks per row at x -2.4, -2 and -1.6, for ButtonItem to show.
            item.spriteLevel1 = Sprite<tk2dSprite>(row, rows[i].name + "Level1", -2.4f, -0.3f);
            item.spriteLevel2 = Sprite<tk2dSprite>(row, rows[i].name + "Level2", -2f, -0.3f);
            item.spriteLevel3 = Sprite<tk2dSprite>(row, rows[i].name + "Level3", -1.6f, -0.3f);
            // Each row's buy button sends its own method to the shop root, not to the row.
            Button(row, "Buy" + rows[i].name, 2f, -0.3f, root, rows[i].method);
        }
        config.buttonBackGameObj = Button(root, "Back", -1.8f, -4.6f, root, "ClickBack");
        config.buttonGoGameObj = Button(root, "Go", 1.8f, -4.6f, root, "ClickGo");
        config.buttonFreeCoins = Button(root, "FreeCoins", 0, -5.6f, root, "ClickFreeCoins");
        return Prefab(root);
    }

    static GameObject ScreenMainMenuPlay()
    {
        GameObject root = Go("ScreenMainMenuPlay");
        With<ConfigScreenMainMenuPlay>(root);
        Button(root, "Quickplay", 0, 1f, root, "ClickQuickplay");
        Button(root, "Campaign", 0, 0, root, "ClickCampaign");
        Button(root, "Back", 0, -1f, root, "ClickBack");
        return Prefab(root);
    }

    static GameObject ScreenCampaign()
    {
        GameObject root = Go("ScreenCampaign");
        ConfigScreenCampaign config = With<ConfigScreenCampaign>(root);
        // Twenty levels in rows of four: i = 5 lands in column 1 and row 1, at x -0.8 and y 2.5.
        for (int i = 0; i < 20; i++)
        {
            // Level types start at enum value 1. The object's name and its Go method ("Click" plus
            // the type's name) both come from the type's name.
            var levelType = (MyUtil.LevelType)(i + 1);
            GameObject level = Go(levelType.ToString(), root, -2.4f + 1.6f * (i % 4), 4f - 1.5f * (i / 4));
            With<tk2dSprite>(level);
            Box2D(level, 1.4f, 1.2f);
            // The label is the level number with two digits: "01" to "20".
            Text(level, "Label", 0, 0.3f, (i + 1).ToString("00"));
            ButtonLevel button = With<ButtonLevel>(level);
            button.levelType = levelType;
            button.star0 = Sprite<tk2dSprite>(level, "Star0", -0.4f, 0);
            button.star1 = Sprite<tk2dSprite>(level, "Star1", 0, 0);
            button.star2 = Sprite<tk2dSprite>(level, "Star2", 0.4f, 0);
            // Go lies 0.05 in front of its level and has its own 3D box and tk2dUIItem, so a press
            // there is sent to the campaign root.
            GameObject go = Go("Go", level, 0, -0.35f, -0.05f);
            With<tk2dSprite>(go);
            Box3D(go, 1.2f, 0.4f);
            tk2dUIItem item = With<tk2dUIItem>(go);
            item.sendMessageTarget = root;
            item.SendMessageOnReleaseMethodName = "Click" + levelType;
            button.ButtonGo = go;
        }
        Button(root, "Back", -1.8f, -4.6f, root, "ClickBack");
        GameObject shop = Button(root, "Shop", 1.8f, -4.6f, root, "ClickShop");
        config.textAmountItemCanBuy = Badge(shop, 0.9f, 0.3f);
        return Prefab(root);
    }

    static GameObject ScreenRanking(GameObject people)
    {
        GameObject root = Go("ScreenRanking");
        ConfigRanking config = With<ConfigRanking>(root);
        config.prefabPeople = people;
        // Rows copied from prefabPeople go under Content, which starts at y 4.
        config.parentContent = Go("Content", root, 0, 4f).transform;
        config.scriptScroll = With<tk2dUIScrollableArea>(root);
        config.TextMeshStatus = Text(root, "Status", 0, 0);
        config.waiting = WaitingIcon(root, -1f);
        // The Back button's z of -0.5 puts it nearer the camera than the rows.
        Button(root, "Back", 0, -5.6f, root, "ClickBack", -0.5f);
        return Prefab(root);
    }

    static GameObject ScreenCredits()
    {
        GameObject root = Go("ScreenCredits");
        With<ConfigScreenCredits>(root);
        Button(root, "Logo", 0, 2f, root, "ClickLogo");
        Text(root, "Credits", 0, 0, "CREDITS");
        Button(root, "Back", 0, -4.6f, root, "ClickBack");
        return Prefab(root);
    }

    static TweenNumber Counter(GameObject parent, string name, float y)
    {
        // The counter tweens the number on its own text, starting from "0".
        tk2dTextMesh text = Text(parent, name, 0, y, "0");
        return With<TweenNumber>(text.gameObject);
    }

    static GameObject ScreenGameOverInfinity()
    {
        GameObject root = Go("ScreenGameOverInfinity");
        ConfigGameOverInfinity config = With<ConfigGameOverInfinity>(root);
        config.scriptTweenCoins = Counter(root, "MatchCoins", 3f);
        config.scriptTweenDistance = Counter(root, "MatchDistance", 2f);
        tk2dTextMesh record = Text(root, "NewRecord", 0, 1.2f, "NEW RECORD!");
        // Zero scale keeps the record text hidden, and left out by Show, until its tween grows it.
        record.scale = Vector3.zero;
        config.scriptTweenRecord = With<TweenScaleTextTK2D>(record.gameObject);
        config.textMeshRecordDistance = Text(root, "Record", 0, 0.4f);
        Button(root, "Restart", 0, -1f, root, "ClickRestart");
        Button(root, "Ranking", 0, -2f, root, "ClickRanking");
        Button(root, "Menu", 0, -3f, root, "ClickMenu");
        GameObject shop = Button(root, "Shop", 0, -4f, root, "ClickShop");
        config.textAmountItemCanBuy = Badge(shop, 0.9f, 0.3f);
        return Prefab(root);
    }

    static GameObject ScreenChooseStarship()
    {
        GameObject root = Go("ScreenChooseStarship");
        ConfigScreenChooseStarship config = With<ConfigScreenChooseStarship>(root);
        // Three bars per upgrade, for i = 1 to 3, at x -0.4, 0.4 and 1.2.
        tk2dSlicedSprite[] Bars(string name, float y) =>
            Enumerable.Range(1, 3).Select(i => Sprite<tk2dSlicedSprite>(root, name + i, -1.2f + 0.8f * i, y)).ToArray();
        config.shieldLevels = Bars("Shield", 0);
        config.fastBulletsLevels = Bars("FastBullets", -0.6f);
        config.strongBulletsLevels = Bars("StrongBullets", -1.2f);
        config.moreBulletsLevels = Bars("MoreBullets", -1.8f);

        GameObject Ship(int number)
        {
            GameObject ship = Go("Ship" + number, root, 0, 2.5f);
            With<tk2dSprite>(ship);
            Text(ship, "ShipName", 0, 1f, "SHIP " + number);
            // Every ship starts inactive; ConfigScreenChooseStarship decides which one shows.
            ship.SetActive(false);
            return ship;
        }
        GameObject Hidden(GameObject ship)
        {
            // Ships 2 to 4 get a white cover 0.05 in front of them, also inactive at first.
            GameObject hidden = Go("Hidden" + ship.name, ship, 0, 0, -0.05f);
            With<tk2dSprite>(hidden).color = Color.white;
            hidden.SetActive(false);
            return hidden;
        }
        config.ship0 = Ship(0);
        config.ship1 = Ship(1);
        config.ship2 = Ship(2);
        config.hiddenShip2 = Hidden(config.ship2);
        config.ship3 = Ship(3);
        config.hiddenShip3 = Hidden(config.ship3);
        config.ship4 = Ship(4);
        config.hiddenShip4 = Hidden(config.ship4);
        config.textInterrogation = Text(root, "Interrogation", 0, 2.5f, "?").gameObject;

        config.buttonLeft = Button(root, "Left", -2.6f, 2.5f, root, "ClickLeft");
        config.buttonRight = Button(root, "Right", 2.6f, 2.5f, root, "ClickRight");
        config.buttonBuy = Button(root, "Buy", 0, -3.4f, root, "ClickBuy");
        // The price shows and hides with Buy.
        config.textShipPrice = Text(config.buttonBuy, "Price", 0, 0.8f);
        config.buttonChoose = Button(root, "Choose", 0, -3.4f, root, "ClickChoose");
        Button(root, "Back", 0, -4.6f, root, "ClickBack");
        return Prefab(root);
    }

    static GameObject ScreenGameOverLevelLose()
    {
        GameObject root = Go("ScreenGameOverLevelLose");
        ConfigGameOverLevelLose config = With<ConfigGameOverLevelLose>(root);
        Text(root, "Title", 0, 4f, "LEVEL FAILED");
        config.scriptTweenCoins = Counter(root, "MatchCoins", 3f);
        config.textAmountItemCanBuy = LevelResultButtons(root);
        return Prefab(root);
    }

    static GameObject ScreenGameOverLevelWin()
    {
        GameObject root = Go("ScreenGameOverLevelWin");
        ConfigGameOverLevelWin config = With<ConfigGameOverLevelWin>(root);
        Text(root, "Title", 0, 4f, "LEVEL COMPLETE");
        config.scriptTweenCoins = Counter(root, "Coins", 3f);
        // The coins text is the counter's own text mesh, not a second one.
        config.textMeshCoins = config.scriptTweenCoins.GetComponent<tk2dTextMesh>();
        config.Star0 = Sprite<tk2dSprite>(root, "Star0", -1f, 2f);
        config.Star1 = Sprite<tk2dSprite>(root, "Star1", 0, 2f);
        config.Star2 = Sprite<tk2dSprite>(root, "Star2", 1f, 2f);
        // All three stars start in the off colour.
        foreach (tk2dSprite star in new[] { config.Star0, config.Star1, config.Star2 }) star.color = MyUtil.COLOR_STAR_OFF;
        Button(root, "Continue", 0, 0, root, "ClickContinue");
        config.textAmountItemCanBuy = LevelResultButtons(root);
        return Prefab(root);
    }

    /// <summary>Restart, Menu and Shop of a level's result screen; gives the shop's badge.</summary>
    static tk2dTextMesh LevelResultButtons(GameObject root)
    {
        // Shared by the lose and win screens, so both place these three buttons alike.
        Button(root, "Restart", 0, -1f, root, "ClickRestart");
        Button(root, "Menu", 0, -2f, root, "ClickMenu");
        return Badge(Button(root, "Shop", 0, -3f, root, "ClickShop"), 0.9f, 0.3f);
    }

    static GameObject Body(string name, string tag, float size)
    {
        // The tag is what the game scripts go by; size gives the square 2D box.
        GameObject go = Go(name);
        go.tag = tag;
        With<tk2dSprite>(go);
        Box2D(go, size, size);
        return go;
    }

    static GameObject Shot<T>(string name, string tag) where T : MonoBehaviour, new()
    {
        // Every shot is a 0.15 square carrying the script of type T.
        GameObject shot = Body(name, tag, 0.15f);
        With<T>(shot);
        return Prefab(shot);
    }

    static GameObject Item(string tag)
    {
        // An item's name and tag are the same, and it moves with a VelocityY of 1.5.
        GameObject item = Body(tag, tag, 0.4f);
        With<ItemBehaviour>(item).VelocityY = 1.5f;
        return Prefab(item);
    }

    void GamePrefabs(Prefabs p)
    {
        GameObject star = Go("StarBackground");
        With<tk2dSprite>(star);
        With<StarBackground>(star);
        p.starBackground = Prefab(star);

        tk2dTextMesh gameOver = Text(null, "TextGameOver", 0, 0, "GAME OVER");
        // GAME OVER starts at zero scale, like NEW RECORD, until its tween grows it.
        gameOver.scale = Vector3.zero;
        With<TweenScaleTextTK2D>(gameOver.gameObject);
        p.textGameOver = Prefab(gameOver.gameObject);
        p.textGetItem = Prefab(Text(null, "TextGetItem", 0, 0).gameObject);
        p.textGetCoin = Prefab(Text(null, "TextGetCoin", 0, 0, "+1").gameObject);
        p.explosion = Fader("Explosion");
        p.sparks = Fader("Sparks");
        p.dynamiteExplosion = Fader("DynamiteExplosion");

        p.coin = Item("ItemCoin");
        // Eight item templates, in this order in ManagerSpawn's prefabItens.
        p.items = new[] { "ItemFriend", "ItemFastShot", "ItemMoreShot", "ItemShield", "ItemMagnetic", "ItemUltraShot", "ItemDynamite", "ItemStar" }.Select(Item).ToArray();

        // Four player shots named Shot01 to Shot04, with tags PlayerShot to PlayerShot4, set by
        // ShipBody on prefabShot01 to 04.
        p.shots = new[] { "PlayerShot", "PlayerShot2", "PlayerShot3", "PlayerShot4" }.Select((tag, i) => Shot<FriendShot01>("Shot0" + (i + 1), tag)).ToArray();
        // The energy ball's shot uses the player's shot script and the PlayerShot tag.
        p.friendShot = Shot<FriendShot01>("FriendShot", "PlayerShot");
        p.enemyShotLine = Shot<EnemyShotLine>("EnemyShotLine", "EnemyShot");
        p.enemyShotFollow = Shot<EnemyShotFollow>("EnemyShotFollow", "EnemyShot");

        GameObject ball = Body("EnergyBall", "FriendShip", 0.4f);
        With<Friend>(ball).prefabShot = p.friendShot;
        p.energyBall = Prefab(ball);

        // The stone is tagged EnemyShip, has 5 HP and moves with EnemyBehaviourLine at speed 1.
        GameObject stone = Body("Stone", "EnemyShip", 1f);
        StoneHP stoneHP = With<StoneHP>(stone);
        stoneHP.HP = 5;
        stoneHP.prefabExplosion = p.explosion;
        stoneHP.prefabCoin = p.coin;
        With<EnemyBehaviourLine>(stone).Velocity = 1f;
        p.stone = Prefab(stone);

        // Seven enemy types, each a pair of movement and shooting scripts, given to ManagerSpawn.
        p.enemies = new[]
        {
            Enemy<EnemyBehaviourLine, EnemyBehaviourShotLine>(p, "EnemyShotLine"),
            Enemy<EnemyBehaviourLineX, EnemyBehaviourShotLine2>(p, "EnemyShotLine2"),
            Enemy<EnemyBehaviourSideLeft, EnemyBehaviourShotLine3>(p, "EnemyShotLine3"),
            Enemy<EnemyBehaviourSideRight, EnemyBehaviourShotDiagonal3>(p, "EnemyShotDiagonal3"),
            Enemy<EnemyBehaviourLine, EnemyBehaviourShotDiagonal5>(p, "EnemyShotDiagonal5"),
            Enemy<EnemyBehaviourLineX, EnemyBehaviourShotFollow>(p, "EnemyShotFollow"),
            Enemy<EnemyBehaviourLine, EnemyBehaviourShotLineFollow>(p, "EnemyShotLineFollow"),
        };

        // Touch and tilt ships alternate, and index n goes to ManagerGame's prefabStarship n.
        p.ships = new[] { TouchShip(p, 0), TiltShip(p, 1), TouchShip(p, 2), TiltShip(p, 3), TouchShip(p, 4) };
    }

    /// <summary>An enemy: a way of moving and a way of shooting, each of the scripts' own.</summary>
    static GameObject Enemy<TMove, TShoot>(Prefabs p, string name) where TMove : MonoBehaviour, new() where TShoot : MonoBehaviour, new()
    {
        // Every enemy has 3 HP and drops 2 coins.
        GameObject enemy = Body(name, "EnemyShip", 0.8f);
        EnemyHP hp = With<EnemyHP>(enemy);
        hp.HP = 3;
        hp.prefabExplosion = p.explosion;
        hp.prefabSparks = p.sparks;
        hp.prefabCoin = p.coin;
        hp.amountCoinsSpawn = 2;
        // Every movement type must have a public Velocity field; each gets 1.5.
        typeof(TMove).GetField("Velocity").SetValue(With<TMove>(enemy), 1.5f);
        TShoot shooter = With<TShoot>(enemy);
        // Assigns the shooting script's public fields by name. The follow check comes before the
        // general prefabShot prefix, so EnemyBehaviourShotFollow's prefabShot gets the follow
        // shot, while EnemyBehaviourShotLineFollow gets the line shot in prefabShot and the follow
        // shot in prefabShotFollow.
        foreach (var field in typeof(TShoot).GetFields())
        {
            if (field.Name.StartsWith("positionShot"))
                field.SetValue(shooter, Go(field.Name, enemy, 0, -0.5f));
            else if (field.Name == "CountBetweenShots")
                field.SetValue(shooter, 90);
            else if (field.Name == "prefabShotFollow" || (field.Name == "prefabShot" && shooter is EnemyBehaviourShotFollow))
                field.SetValue(shooter, p.enemyShotFollow);
            else if (field.Name.StartsWith("prefabShot"))
                field.SetValue(shooter, p.enemyShotLine);
        }
        return Prefab(enemy);
    }

    /// <summary>The fields that Starship and StarshipTilt share, by name.</summary>
    static GameObject ShipBody(Prefabs p, MonoBehaviour ship, GameObject body)
    {
        // Sets a field by name; a ship type without that field makes GetField return null, and
        // SetValue then throws.
        void Set(string field, object value) => ship.GetType().GetField(field).SetValue(ship, value);
        body.tag = "PlayerShip";
        Box2D(body, 0.8f, 0.8f);
        With<Rigidbody2D>(body);
        // prefabShot01 to prefabShot04 take shots 0 to 3.
        for (int i = 0; i < 4; i++) Set("prefabShot0" + (i + 1), p.shots[i]);
        Set("positionShot", Go("ShotPoint", body, 0, 0.5f));
        Set("HP", 3);
        Set("prefabExplosion", p.explosion);
        Set("prefabEnergyBall", p.energyBall);
        // The shield is a child 0.05 in front of the body, starting inactive.
        GameObject shield = Go("Shield", body, 0, 0, -0.05f);
        Set("shield", shield);
        Set("spriteAnimShield", With<tk2dSprite>(shield));
        shield.SetActive(false);
        // The sprite and the Rigidbody2D are added here, before TiltShip reads the rigidbody back.
        Set("spriteShip", With<tk2dSprite>(body));
        Set("scriptTweenPosition", With<TweenPosition>(body));
        Set("prefabTextGetItem", p.textGetItem);
        Set("prefabTextGetCoin", p.textGetCoin);
        Set("prefabDynamiteExplosion", p.dynamiteExplosion);
        return body;
    }

    /// <summary>Ships 0, 2 and 4: the ship under a touch area that fires and steers while held.</summary>
    static GameObject TouchShip(Prefabs p, int number)
    {
        // The root lies at z 1 and the body at local z -1, which puts the body at world z 0 in
        // front of its touch area.
        GameObject root = Go("ShipButton", null, 0, 0, 1f);
        GameObject body = Go("Starship", root, 0, -4.5f, -1f);
        Starship ship = With<Starship>(body);
        ShipBody(p, ship, body);
        // The touch area covers the whole screen, so a press anywhere reaches the ship. ClickDown
        // and ClickRelease are sent to the body.
        ship.colliderButton = Box3D(root, 7.2f, 12.8f);
        ship.buttonHoldGameObj = Text(root, "HoldHint", 0, -5.8f, "HOLD TO FIRE").gameObject;
        tk2dUIItem item = With<tk2dUIItem>(root);
        item.sendMessageTarget = body;
        item.SendMessageOnDownMethodName = "ClickDown";
        item.SendMessageOnReleaseMethodName = "ClickRelease";
        With<tk2dUIDragItem>(root);
        // Renamed after ShipBody so the body carries its ship number, like the tilt ships.
        body.name = "Starship" + number;
        return Prefab(root);
    }

    /// <summary>Ships 1 and 3: moved by tilting the phone, firing on their own.</summary>
    static GameObject TiltShip(Prefabs p, int number)
    {
        GameObject root = Go("TiltShip");
        GameObject body = Go("Starship" + number, root, 0, -4.5f);
        StarshipTilt ship = With<StarshipTilt>(body);
        ShipBody(p, ship, body);
        // StarshipTilt gets the Rigidbody2D that ShipBody added to the same object.
        ship.starshipRigidbody = body.GetComponent<Rigidbody2D>();
        return Prefab(root);
    }
    #endregion
}
