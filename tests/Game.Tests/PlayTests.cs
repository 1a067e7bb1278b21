/*
 * Plays whole matches through the fixture's scripted Run steps and checks the game's state after
 * each step. Each test boots, sets stored values through Storage, and calls StartMatch with a
 * campaign flag and a ship number. It then drives the match with holds, moves, tilts and waits.
 * Objects are put on or near the ship with PlaceOnShip or Instantiate, and their removal is
 * checked with == null, which counts a destroyed object as null. The later tests follow the
 * results screens, the stored coins, progress, stars and record, and the pause popup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Matches from the ship choice to the results screen, through the player.</summary>
public class PlayTests : PlayerFixture
{
    /// <summary>Starship's frames between shots, which fast bullets lower.</summary>
    static object ShotInterval(Starship ship) =>
        typeof(Starship).GetField("CountBetweenShots", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ship);

    /// <summary>The text of the newest pickup label.</summary>
    static string LastItemText() => Object.FindObjectsOfType<tk2dTextMesh>().Last(t => t.name.StartsWith("TextGetItem")).text;

    /// <summary>
    /// Infinity mode with the free ship: the match waits for the first hold, then the ship fires,
    /// the distance grows, enemies are killed, coins are counted, and an enemy on the ship leads to
    /// the GameOver scene.
    /// </summary>
    [Fact]
    public void InfinityWithATouchShipFiresKillsCollectsCountsAndEndsInTheResults()
    {
        Boot();
        Storage.SetItemMagneticField(1);
        StartMatch(false, 0);
        // StartMatch alone leaves the game unstarted; the first hold on ShipButton starts it and
        // puts the ship into its holding state.
        Assert.False(ManagerGame.Instance.isGameStarted);
        Run("hold ShipButton");
        Assert.True(ManagerGame.Instance.isGameStarted && Starship.Instance.isHolding);

        // The clone is moved only after a 0.02 wait, so the test's position is applied after the
        // clone's first step rather than before it.
        GameObject target = Object.Instantiate(Enemy);
        Run("wait 0.02");
        target.transform.position = new Vector3(0, 0, 0);
        int distance = ManagerGame.Instance.distance;
        Run("wait 3");
        // Distance grows by about 5 a second, so 3 s of play must add between 14 and 16.
        Assert.InRange(ManagerGame.Instance.distance - distance, 14, 16);
        // The overloaded == counts a destroyed object as null, so this checks that the enemy is
        // gone.
        Assert.True(target == null);
        Assert.True(ManagerSpawn.Instance.amountEnemiesPlayerDestroys >= 1);
        Run("wait 2");
        // Two seconds later at least two coins are counted, and the Coins label must show exactly
        // the counter's value.
        Assert.True(ManagerGame.Instance.amountCoins >= 2);
        Assert.Equal(ManagerGame.Instance.amountCoins.ToString(), Text("Coins"));

        // An enemy and a stone hit by three strong shots in one step each blow up once.
        Vector3 spot = new Vector3(3, 3, 0);
        // Clones of the enemy, the stone prefab and three prefabShot04 shots are made first and
        // all moved to the spot after one 0.02 step, so they meet in the same step.
        GameObject[] hit = new[] { Enemy, ManagerSpawn.Instance.prefabStone }.Concat(Enumerable.Repeat(Starship.Instance.prefabShot04, 3)).Select(Object.Instantiate).ToArray();
        Run("wait 0.02");
        foreach (GameObject go in hit) go.transform.position = spot;
        int kills = ManagerSpawn.Instance.amountEnemiesPlayerDestroys;
        Run("wait 0.02");
        // The count rises by exactly one: the enemy counts once despite three hits, and the stone
        // adds nothing to amountEnemiesPlayerDestroys.
        Assert.Equal(kills + 1, ManagerSpawn.Instance.amountEnemiesPlayerDestroys);
        // Explosions are found as TweenAlphaTK2D components named Explosion(Clone) at exactly the
        // spot, so any left from the first kill at the origin are not counted.
        Assert.Equal(2, Object.FindObjectsOfType<TweenAlphaTK2D>().Count(e => e.name == "Explosion(Clone)" && e.transform.position == spot));

        // An enemy placed on the ship sets isGameOver at once, before any wait.
        PlaceOnShip(Enemy);
        Assert.True(ManagerGame.Instance.isGameOver);
        Run("wait 1");
        Assert.Equal("GAME OVER", Text("TextGameOver"));
        // GAME OVER shows within 1 s, and 2.5 s later the GameOver scene is loaded with the
        // infinity results screen.
        Run("wait 2.5");
        Assert.Equal("GameOver", Engine.SceneName);
        Assert.Equal(ManagerScreen.ScreenType.GameOverInfinity, ManagerScreen.Instance.actualScreen);
    }

    /// <summary>
    /// The free ship follows a held pointer one to one: a move to (2, -3) puts it exactly there.
    /// </summary>
    [Fact]
    public void AHeldTouchShipFollowsThePointerShiftsTheStarsAndCollectsACoinAwayFromTheMiddle()
    {
        Boot();
        StartMatch(false, 0);
        Run("hold Starship0", "move 2 -3");
        Assert.Equal(new Vector3(2, -3, 0), Ship.position);
        GameObject coin = Object.Instantiate(Prefab("ItemCoin"));
        Run("wait 0.02");
        // The coin goes to (-2, -1), left of the middle and two units above where the next move
        // takes the ship, (-2, -3); within 1.5 s it must be collected.
        coin.transform.position = new Vector3(-2, -1, 0);
        Run("move -2 -3", "wait 1.5");
        Assert.True(coin == null);
        Assert.Equal(1, ManagerGame.Instance.amountCoins);
        // With the ship at x -2, the background stars stand at x 0.2, on the side opposite the
        // ship.
        Assert.Equal(0.2f, ManagerGame.Instance.backgroundStars.transform.position.x, 3);
        Run("release", "wait 0.5");
        // After release the ship stays where the pointer left it instead of returning to the
        // middle.
        Assert.Equal(-2, Ship.position.x);
    }

    /// <summary>
    /// Ship 1 steered by tilt, with a first reading of (0, -0.4667) taken before the match. The
    /// StartPoint marker shows, full tilt drives the ship to its side and lower bounds, and it
    /// shoots on its own before the game starts.
    /// </summary>
    [Fact]
    public void InfinityWithATiltShipMovesWithinBoundsStartsAtTheStartPointAndFiresAlone()
    {
        Boot();
        Run("tilt 0 -0.4667");
        StartMatch(false, 1);
        Assert.True(Active("StartPoint"));
        Run("tilt 1 -0.4667", "wait 2");
        // The ranges put the side bound between 3 and 3.31 on each side and the lowest y at about
        // -4.5; 2 or 3 s of full tilt reach them.
        Assert.InRange(Ship.position.x, 3f, 3.31f);
        Run("tilt -1 -1", "wait 3");
        Assert.InRange(Ship.position.x, -3.31f, -3f);
        Assert.InRange(Ship.position.y, -4.51f, -4.49f);
        // Moving and firing do not start the game: FriendShot01 shots exist while isGameStarted is
        // still false.
        Assert.False(ManagerGame.Instance.isGameStarted);
        Assert.NotEmpty(Object.FindObjectsOfType<FriendShot01>());
        // Only after the tilt 0 0 step does the game start, and the StartPoint marker is then
        // hidden.
        Run("tilt 0 0", "wait 0.5");
        Assert.True(ManagerGame.Instance.isGameStarted);
        Assert.False(Active("StartPoint"));
    }

    /// <summary>
    /// Ship 4, owned through SetPlayerShip4, takes each pickup placed on it and shows its effect at
    /// once, without a wait.
    /// </summary>
    [Fact]
    public void PickupsHaveTheirEffects()
    {
        Boot();
        Storage.SetPlayerShip4(1);
        StartMatch(false, 4);
        Starship ship = Starship.Instance;
        GameObject shield = ship.shield;

        Color[] shieldColors = { MyUtil.COLOR_SHIELD_1, MyUtil.COLOR_SHIELD_2, MyUtil.COLOR_SHIELD_3 };
        // Each of the first three shields raises the shield by one level, shown by the next
        // colour: 1, 2, then 3.
        foreach (Color color in shieldColors)
        {
            PlaceOnShip(Prefab("ItemShield"));
            Assert.True(shield.activeSelf);
            Assert.Equal(color, ship.spriteAnimShield.color);
        }
        // A fourth shield adds no level and only shows the SHIELD MAX label.
        PlaceOnShip(Prefab("ItemShield"));
        Assert.Equal("SHIELD\nMAX", LastItemText());

        PlaceOnShip(Prefab("ItemFastShot"));
        // ItemFastShot leaves 32 frames between shots on this ship; the free ship with three
        // stored fast bullets has 24 in the next test.
        Assert.Equal(32, ShotInterval(ship));

        int shots = Object.FindObjectsOfType<FriendShot01>().Length;
        PlaceOnShip(Prefab("ItemMoreShot"));
        // Shot is called directly so the count does not hang on timing; after ItemMoreShot one
        // call adds two FriendShot01.
        ship.Shot();
        Assert.Equal(shots + 2, Object.FindObjectsOfType<FriendShot01>().Length);
        PlaceOnShip(Prefab("ItemUltraShot"));
        Assert.Equal(1, ship.amountStrongBullets);
        ship.Shot();
        // After ItemUltraShot one strong bullet is held, and the next Shot gives two shots tagged
        // PlayerShot2.
        Assert.Equal(2, Object.FindObjectsOfType<FriendShot01>().Count(s => s.tag == "PlayerShot2"));

        PlaceOnShip(Prefab("ItemFriend"));
        PlaceOnShip(Prefab("ItemFriend"));
        // Two friend pickups give two Friend objects parented directly to the ship; a third lets
        // every Friend shoot.
        Assert.Equal(2, ship.GetComponentsInChildrenCount<Friend>());
        PlaceOnShip(Prefab("ItemFriend"));
        Assert.All(Object.FindObjectsOfType<Friend>(), f => Assert.True(f.canShot));

        PlaceOnShip(Prefab("ItemMagnetic"));
        Assert.True(ManagerGame.Instance.hasMagnetic);

        GameObject[] enemies = { Object.Instantiate(Enemy), Object.Instantiate(Enemy) };
        PlaceOnShip(Prefab("ItemDynamite"));
        // ItemDynamite destroys both enemy clones wherever they are, although neither was placed
        // near the ship.
        Assert.All(enemies, e => Assert.True(e == null));

        PlaceOnShip(Prefab("ItemStar"));
        // ItemStar sets the star power counter above 900, and while it lasts an enemy on the ship
        // does not end the match.
        Assert.True(ship.amountStarPowerCounter > 900);
        PlaceOnShip(Enemy);
        Assert.False(ManagerGame.Instance.isGameOver);
    }

    /// <summary>
    /// The free ship takes the stored items at the start of a match but caps them: three stored
    /// shields give one level (the first colour), three strong bullets give one, and three fast
    /// bullets give 24 frames between shots.
    /// </summary>
    [Fact]
    public void TheFreeShipTakesTheStoredItemsUpToItsCaps()
    {
        Boot();
        Storage.SetItemShield(3);
        Storage.SetItemFastBullets(3);
        Storage.SetItemStrongBullets(3);
        StartMatch(false, 0);
        Starship ship = Starship.Instance;
        Assert.True(ship.shield.activeSelf);
        Assert.Equal(MyUtil.COLOR_SHIELD_1, ship.spriteAnimShield.color);
        Assert.Equal(1, ship.amountStrongBullets);
        Assert.Equal(24, ShotInterval(ship));
        PlaceOnShip(Prefab("ItemShield"));
        // A further shield already reports MAX, so one level is this ship's shield cap.
        Assert.Equal("SHIELD\nMAX", LastItemText());
    }

    /// <summary>
    /// A won campaign level: plays Level01 with the free ship and checks the fly-off, the results
    /// screen, the coins counting up, and the stored progress and stars.
    /// </summary>
    [Fact]
    public void CampaignLevelWonFliesOffAndStoresProgressAndStars()
    {
        Boot();
        Storage.SetCoins(100);
        StartMatch(true, 0);
        Run("hold ShipButton");
        PlaceOnShip(Prefab("ItemCoin"));
        // The loop ends as soon as the match is over, after at most 120 s of play.
        for (int second = 0; second < 120 && !ManagerGame.Instance.isGameOver; second++)
        {
            // A star every 15 s keeps the ship from dying, whatever comes down.
            if (second % 15 == 0) PlaceOnShip(Prefab("ItemStar"));
            Run("wait 1");
        }
        Assert.True(MyUtil.levelWin);
        Assert.Equal(MyUtil.LevelType.Level01, MyUtil.levelType);
        // At the win, amountEnemiesDestroyed stands at 7.
        Assert.Equal(7, ManagerSpawn.Instance.amountEnemiesDestroyed);
        Run("wait 1");
        // A second after the win the ship has flown up past local y 10.
        Assert.True(Starship.Instance.transform.localPosition.y > 10);
        Run("wait 1.5");
        Assert.Equal(ManagerScreen.ScreenType.GameOverLevelWin, ManagerScreen.Instance.actualScreen);
        int match = MyUtil.matchAmountCoins;
        Assert.True(match >= 1);
        // The Coins label first shows the stored 100 and the match coins apart, then after 6 s
        // their sum, which is also what Storage holds.
        Assert.Equal("100 + " + match, Text("Coins"));
        Run("wait 6");
        Assert.Equal((100 + match).ToString(), Text("Coins"));
        Assert.Equal(100 + match, Storage.GetCoins());
        // Progress moves from 1 to 2.
        Assert.Equal(2, Storage.GetPlayerProgress());
        // One star for the win, one for not being hit, one for destroying all. The range 2 to 3
        // means at least one bonus was earned; for example, hit but all destroyed gives 1 + 0 + 1
        // = 2.
        int stars = 1 + (MyUtil.hasBeenHit ? 0 : 1) + (MyUtil.hasDestroyAll ? 1 : 0);
        Assert.InRange(stars, 2, 3);
        Assert.Equal(stars, MyUtil.GetPlayerStars(1));
        // The last lit star is named by stars - 1, so 2 stars checks Star1 and 3 checks Star2.
        Assert.Equal(MyUtil.COLOR_STAR_ON, Component<tk2dSprite>("Star" + (stars - 1)).color);
    }

    /// <summary>
    /// A lost level: the match coins are added to storage once on the lose screen, and visiting the
    /// shop does not add them again.
    /// </summary>
    [Fact]
    public void CampaignLevelLostAddsTheMatchCoinsOnce()
    {
        Boot();
        Storage.SetCoins(10);
        StartMatch(true, 0);
        Run("hold ShipButton");
        PlaceOnShip(Prefab("ItemCoin"));
        PlaceOnShip(Enemy);
        Run("wait 2.1");
        Assert.Equal(ManagerScreen.ScreenType.GameOverLevelLose, ManagerScreen.Instance.actualScreen);
        // The 10 stored coins plus the 1 picked up.
        Assert.Equal(11, Storage.GetCoins());
        Run("click Shop", "click Back");
        Assert.Equal(ManagerScreen.ScreenType.GameOverLevelLose, ManagerScreen.Instance.actualScreen);
        Assert.Equal(11, Storage.GetCoins());
        // Progress stays at 1, as the level was lost.
        Assert.Equal(1, Storage.GetPlayerProgress());
        // A back step inside the shop returns to the lose screen; a second back from the lose
        // screen leaves for the main menu.
        Run("click Shop", "back");
        Assert.Equal(ManagerScreen.ScreenType.GameOverLevelLose, ManagerScreen.Instance.actualScreen);
        Run("back", "wait 0.1");
        Assert.Equal(("MainMenu", ManagerScreen.ScreenType.MainMenu), (Engine.SceneName, ManagerScreen.Instance.actualScreen));
    }

    /// <summary>
    /// Pause stops scaled time, so the distance does not grow, while the music slider in the popup
    /// sets both the live and the stored volume.
    /// </summary>
    [Fact]
    public void PauseStopsTimeSetsVolumesAndLeavesOrResumes()
    {
        Boot();
        StartMatch(false, 0);
        Run("hold ShipButton", "release", "click Pause");
        Assert.True(ManagerTime.Instance.isPaused);
        Assert.Equal(0f, Time.timeScale);
        int distance = ManagerGame.Instance.distance;
        Run("slide MusicVolume 0.3", "wait 1");
        Assert.Equal(distance, ManagerGame.Instance.distance);
        Assert.Equal(0.3f, ManagerAudio.Instance.GetVolumeMusic());
        Assert.Equal(0.3f, Storage.GetMusicVolume());
        // Close hides the popup and puts the time scale back to 1.
        Run("click Close");
        Assert.False(Active("PopupPause"));
        Assert.Equal(1f, Time.timeScale);
        // A back step during play reopens the pause popup.
        Run("back");
        Assert.True(Active("PopupPause") && ManagerTime.Instance.isPaused);
        // Restart reloads the Game scene unpaused and waiting for the first hold.
        Run("click Restart", "wait 0.1");
        Assert.Equal("Game", Engine.SceneName);
        Assert.False(ManagerGame.Instance.isGameStarted);
        Assert.False(ManagerTime.Instance.isPaused);
        Run("click Pause", "click Menu", "wait 0.1");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.Equal(ManagerScreen.ScreenType.MainMenu, ManagerScreen.Instance.actualScreen);
    }

    /// <summary>
    /// Infinity results: coins and record are stored as soon as the screen shows, while the labels
    /// count up from 0.
    /// </summary>
    [Fact]
    public void InfinityResultsAddTheCoinsOnceCountUpAndStoreTheRecord()
    {
        Boot();
        Storage.SetCoins(5);
        StartMatch(false, 0);
        Run("hold ShipButton");
        PlaceOnShip(Prefab("ItemCoin"));
        Run("wait 1");
        PlaceOnShip(Enemy);
        int distance = ManagerGame.Instance.distance;
        Run("wait 3.1");
        Assert.Equal(ManagerScreen.ScreenType.GameOverInfinity, ManagerScreen.Instance.actualScreen);
        // The 5 stored coins plus the 1 picked up; the record equals the distance read right after
        // the fatal hit.
        Assert.Equal(6, Storage.GetCoins());
        Assert.Equal(distance, Storage.GetRecordDistance());
        // The labels count up: distance still reads 0 at first, the coins show 1 after 2.1 s more,
        // and the distance its full value 1.1 s after that.
        Assert.Equal("0", Text("MatchDistance"));
        Run("wait 2.1");
        Assert.Equal("1", Text("MatchCoins"));
        Run("wait 1.1");
        Assert.Equal(distance.ToString(), Text("MatchDistance"));
        // A new record opens PopupInsertName; cancelling it and visiting the shop leaves the coins
        // at 6.
        Assert.True(Active("PopupInsertName"));
        Run("click Cancel", "click Shop", "back");
        Assert.Equal(ManagerScreen.ScreenType.GameOverInfinity, ManagerScreen.Instance.actualScreen);
        Assert.Equal(6, Storage.GetCoins());
    }
}

static class TestExtensions
{
    /// <summary>
    /// Counts T components whose parent transform is exactly c's transform, so only direct children
    /// count; they are found through FindObjectsOfType.
    /// </summary>
    public static int GetComponentsInChildrenCount<T>(this Component c) where T : Component =>
        Object.FindObjectsOfType<T>().Count(x => x.transform.parent == c.transform);
}
