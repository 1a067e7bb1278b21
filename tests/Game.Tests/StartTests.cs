/*
 * Tests the boot sequence and the main menu: the logo fade, navigation between screens, settings
 * volumes, shop purchases, ship choice, the campaign level list, the log popup, and starting at a
 * named scene. Each test boots through the fixture, acts with Run command strings ("click",
 * "slide", "wait", "show", "back"), and then checks ManagerScreen's current screen, object text
 * and colours, and values in Storage. Start begins at the logo sequence, while Boot is used
 * wherever a test needs the menu ready.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The start and the menu jobs, driven through player/.</summary>
public class StartTests : PlayerFixture
{
    [Fact]
    public void BootFadesTheLogoInAndOutThenOpensTheMainMenu()
    {
        Start();
        tk2dSprite logo = Component<tk2dSprite>("Logo");
        Run("wait 1");
        // One second in, the logo should be fully faded in, checked to two decimal places.
        Assert.Equal(1f, logo.color.a, 2);
        Assert.Equal("Logo", ManagerAudio.Instance.audioMain.clip.name);
        Run("wait 2.8");
        // At 3.8 s the logo is partway through fading out.
        Assert.InRange(logo.color.a, 0.01f, 0.99f);
        // Coins are set before the menu opens at about 5 s, so the displayed 42 shows the menu
        // reads Storage when it appears.
        Storage.SetCoins(42);
        Run("wait 1.2");
        string screen = Run("show");
        Assert.Contains("scene MainMenu", screen);
        Assert.Contains("screen MainMenu", screen);
        Assert.Contains("music MainMenu playing", screen);
        Assert.Contains("text Coins: 42", screen);
    }

    [Fact]
    public void MenuNavigationReachesEveryScreenAndBackReturns()
    {
        Boot();
        (string open, ManagerScreen.ScreenType screen, string back, ManagerScreen.ScreenType backTo)[] steps =
        {
            ("Play", ManagerScreen.ScreenType.MainMenuPlay, null, default),
            ("Quickplay", ManagerScreen.ScreenType.ChooseStarship, "Back", ManagerScreen.ScreenType.MainMenuPlay),
            ("Campaign", ManagerScreen.ScreenType.ChooseStarship, "Back", ManagerScreen.ScreenType.MainMenuPlay),
            ("Back", ManagerScreen.ScreenType.MainMenu, null, default),
            ("Shop", ManagerScreen.ScreenType.Shop, "Back", ManagerScreen.ScreenType.MainMenu),
            ("Ranking", ManagerScreen.ScreenType.Ranking, "Back", ManagerScreen.ScreenType.MainMenu),
            ("Settings", ManagerScreen.ScreenType.Settings, null, default),
            ("Credits", ManagerScreen.ScreenType.Credits, "Back", ManagerScreen.ScreenType.Settings),
            ("Back", ManagerScreen.ScreenType.MainMenu, null, default),
        };
        // A step with no back button leaves its screen open, so the next step starts there:
        // Quickplay and Campaign are clicked from MainMenuPlay, and Credits from Settings.
        foreach (var step in steps)
        {
            Run("click " + step.open);
            Assert.Equal(step.screen, ManagerScreen.Instance.actualScreen);
            if (step.back == null) continue;
            Run("click " + step.back);
            Assert.Equal(step.backTo, ManagerScreen.Instance.actualScreen);
        }
        // Campaign leads through the ship choice to the level list.
        Run("click Play", "click Campaign", "click Choose");
        Assert.Equal(ManagerScreen.ScreenType.Campaign, ManagerScreen.Instance.actualScreen);
        // "back" from the campaign list goes to MainMenuPlay, skipping the ship choice.
        Run("back");
        Assert.Equal(ManagerScreen.ScreenType.MainMenuPlay, ManagerScreen.Instance.actualScreen);
    }

    [Fact]
    public void SettingsSlidersSetAndStoreTheVolumesAndShowTheVersion()
    {
        Boot();
        Run("click Settings", "slide MusicVolume 0.25", "slide EffectsVolume 0.5");
        // The show command prints slider values with two decimals, so 0.5 appears as 0.50.
        Assert.Contains("slider MusicVolume 0.25\nslider EffectsVolume 0.50", Run("show"));
        Assert.Equal(0.25f, ManagerAudio.Instance.GetVolumeMusic());
        // The effects volume is expected on the explosion sound source as well as in Storage.
        Assert.Equal(0.5f, ManagerAudio.Instance.audioExplosionBox.volume);
        Assert.Equal(0.25f, Storage.GetMusicVolume());
        Assert.Equal(0.5f, Storage.GetSoundVolume());
        Assert.Equal("V 1.0.0", Text("Version"));
    }

    [Fact]
    public void ShopBuysEveryItemAndShowsItsNextLevel()
    {
        Boot();
        Storage.SetCoins(6000);
        Run("click Shop");
        (string name, int price, string next)[] items =
        {
            ("FastBullets", 100, "DECREASE SHOT TIME IN 50%"),
            ("MoreBullets", 150, "INCREASE THE AMOUNT OF BULLETS - 3 BULLETS"),
            ("Shield", 50, "INICIATE THE GAME WITH A SHIELD LEVEL 2"),
            ("EnergyBall", 1000, "TWO ENERGY BALLS"),
            ("Magnetic", 3000, "MAX"),
            ("StrongBullets", 200, "TRIPLE THE POWER OF EACH BULLET"),
        };
        // Coins are tracked locally: 6000 - 100 - 150 - 50 - 1000 - 3000 - 200 = 1500, which
        // should match Storage after each purchase.
        int coins = 6000;
        foreach (var item in items)
        {
            Assert.Equal(item.price.ToString(), Text(item.name + "Price"));
            Run("click Buy" + item.name);
            coins -= item.price;
            Assert.Equal(coins, Storage.GetCoins());
            Assert.Equal(item.next, Text(item.name + "Description"));
            Assert.Equal(MyUtil.COLOR_ITEM_BUY, Component<tk2dSprite>(item.name + "Level1").color);
        }
        // Each item is bought only once, so only level 1 is coloured as bought.
        Assert.Equal(MyUtil.COLOR_ITEM_NOT_BUY, Component<tk2dSprite>("ShieldLevel2").color);
        // Magnetic is at MAX after one purchase, so its price shows 0 and no second level bar
        // exists.
        Assert.Equal("0", Text("MagneticPrice"));
        Assert.False(Active("MagneticLevel2"));
        // 1500 coins left: the next fast bullets (500), more bullets (750), shield (250) and
        // strong bullets (1000) are affordable; the energy ball (2000) and magnet (MAX) are not.
        Run("wait 0.5");
        // The short wait gives the coin label time to reach the final total.
        Assert.Equal("1500", Text("Coins"));
        Run("click Back");
        // Back on the main menu, the badge is expected to count the four upgrades still
        // affordable.
        Assert.Equal("4", Text("BadgeCount"));
    }

    [Fact]
    public void ShipChoiceShowsCapsBuysShipsAndChooses()
    {
        Boot();
        Storage.SetCoins(60000);
        Storage.SetItemShield(3);
        Run("click Play", "click Quickplay");
        // Ship0: shield cap 1 of 3 owned, so bar 1 bought and bars 2 and 3 not shown.
        Assert.Equal(MyUtil.COLOR_ITEM_BUY, Component<tk2dSlicedSprite>("Shield1").color);
        // A fully transparent colour means the bar is not shown.
        Assert.Equal(new Color(0, 0, 0, 0), Component<tk2dSlicedSprite>("Shield2").color);
        Run("click Right");
        Assert.Contains("text ShipName: SHIP 1", Run("show"));
        // Ship 1 is expected to show its second strong-bullet bar as not bought.
        Assert.Equal(MyUtil.COLOR_ITEM_NOT_BUY, Component<tk2dSlicedSprite>("StrongBullets2").color);
        int coins = 60000;
        foreach (int ship in new[] { 2, 3, 4 })
        {
            Run("click Right");
            // The ship price is (ship - 1) * 10000: 10000, 20000 and 30000 for ships 2 to 4, which
            // spends all 60000 coins.
            Assert.Equal(((ship - 1) * 10000).ToString(), Text("Price"));
            Assert.True(Active("Interrogation"));
            Run("click Buy");
            coins -= (ship - 1) * 10000;
            Assert.Equal(coins, Storage.GetCoins());
            Assert.True(Active("Choose"));
            Assert.False(Active("Price"));
            Assert.False(Active("HiddenShip" + ship));
        }
        // The bitwise AND of the three flags is 1 only if every flag is 1.
        Assert.Equal(1, Storage.GetPlayerShip2() & Storage.GetPlayerShip3() & Storage.GetPlayerShip4());
        // Choosing the last ship shown, Ship4, must set the ship type and load the Game scene.
        Run("click Choose", "wait 0.1");
        Assert.Equal(MyUtil.ShipType.Ship4, MyUtil.shipType);
        Assert.Equal("Game", Engine.SceneName);
    }

    [Fact]
    public void CampaignListOpensLevelsUpToTheProgressWithTheirStars()
    {
        Boot();
        Storage.SetPlayerProgress(3);
        MyUtil.SetPlayerStars(MyUtil.LevelType.Level01, 3);
        MyUtil.SetPlayerStars(MyUtil.LevelType.Level02, 1);
        Run("click Play", "click Campaign", "click Choose");
        // A stored progress of 3 unlocks exactly levels 1 to 3.
        Assert.True(Active("Level01") && Active("Level02") && Active("Level03"));
        Assert.False(Active("Level04"));
        // Child 3 of Level01 is expected to be a star sprite lit by its three stars.
        Assert.Equal(MyUtil.COLOR_STAR_ON, Player.Find("Level01").transform.GetChild(3).GetComponent<tk2dSprite>().color);
        ButtonLevel level2 = Component<ButtonLevel>("Level02");
        // Level 2 has one star, so only star0 is on.
        Assert.Equal(MyUtil.COLOR_STAR_ON, level2.star0.color);
        Assert.Equal(MyUtil.COLOR_STAR_OFF, level2.star1.color);
        Assert.Equal(MyUtil.COLOR_STAR_OFF, Component<ButtonLevel>("Level03").star0.color);
    }

    [Fact]
    public void LogButtonOpensThePopupWithTheLogAndClosesIt()
    {
        Boot();
        MyUtil.AddLog("LOG LINE");
        Run("click Log");
        Assert.Contains("LOG LINE", Text("LogText"));
        // A second click on Log closes the popup it opened.
        Run("click Log");
        Assert.False(Active("PopupLog"));
    }

    [Fact]
    public void TestSceneStartsAtTheSceneGiven()
    {
        // Given a scene name, Start begins directly in that scene instead of running the logo
        // sequence.
        Start("MainMenu");
        Run("wait 0.1");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.Contains("screen MainMenu", Run("show"));
    }
}
