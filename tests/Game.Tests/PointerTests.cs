/*
 * Drives the menu screens and popups with the scripted click, hold, move, release and back steps.
 * Each test checks what a step leaves behind: popup text and visibility, stored values, the chosen
 * level, sprites and volumes. Every test starts from Boot and sets Storage first where a rule
 * depends on stored values.
 */
using UnityEngine;
using Xunit;

/// <summary>Popups, level buttons, the mute switch and the drag slider, through ManagerInput's pointer messages.</summary>
public class PointerTests : PlayerFixture
{
    [Fact]
    public void QuitPromptNoClosesItYesQuits()
    {
        Boot();
        Run("back");
        Assert.Equal("DO YOU WANT TO QUIT?", Text("Message"));
        Run("click No");
        Assert.False(Active("PopupMessage"));
        // No closes the prompt without quitting; player.Quit turns true only after Yes.
        Assert.False(player.Quit);
        Run("back", "click Yes");
        Assert.True(player.Quit);
    }

    [Fact]
    public void ResetDataYesWipesNoKeeps()
    {
        Boot();
        Storage.SetCoins(500);
        Storage.SetItemShield(2);
        Storage.SetPlayerProgress(5);
        Run("click Settings", "click ResetData");
        Assert.Equal("DO YOU WANT TO RESET THE DATA?", Text("Message"));
        Run("click No");
        Assert.False(Active("PopupMessage"));
        Assert.Equal(500, Storage.GetCoins());
        Run("click ResetData", "click Yes");
        Assert.False(Active("PopupMessage"));
        // The sum is 0 only if both the coins and the shields were wiped; progress returns to its
        // first value, 1.
        Assert.Equal(0, Storage.GetCoins() + Storage.GetItemShield());
        Assert.Equal(1, Storage.GetPlayerProgress());
    }

    [Fact]
    public void CreditsLogoEasterEggPaysOnceThenOnlyHints()
    {
        Boot();
        Run("click Settings", "click Credits");
        // Eight Logo clicks show the egg message, and Ok then pays 300 to a player who had none.
        for (int i = 0; i < 8; i++) Run("click Logo");
        Assert.StartsWith("EASTER EGG FOUND!", Text("Message"));
        Run("click Ok");
        Assert.Equal(300, Storage.GetCoins());
        // Another eight clicks only show the hint, and the coins stay at 300.
        for (int i = 0; i < 8; i++) Run("click Logo");
        Assert.Equal("THERE IS ANOTHER EASTER EGG! CAN YOU FIND IT?", Text("Message"));
        Run("click Ok");
        Assert.Equal(300, Storage.GetCoins());
        Assert.False(Active("PopupMessage"));
    }

    [Fact]
    public void ShopRefusesWithoutCoinsAndAtMax()
    {
        Boot();
        Storage.SetCoins(40);
        Storage.SetItemFastBullets(3);
        // 40 coins fall short of the shield's price, and fast bullets already at 3 show MAX;
        // neither refusal changes storage.
        Run("click Shop", "click BuyShield");
        Assert.Equal("OPS! YOU DON'T HAVE ENOUGH COINS.", Text("Message"));
        Run("click Ok", "click BuyFastBullets");
        Assert.Equal("MAX", Text("Message"));
        Run("click Ok");
        Assert.False(Active("PopupMessage"));
        Assert.Equal(40, Storage.GetCoins());
        Assert.Equal(0, Storage.GetItemShield());
    }

    [Fact]
    public void ShipChoiceRefusesAShipWithoutTheCoins()
    {
        Boot();
        Storage.SetCoins(9999);
        Run("click Play", "click Quickplay", "click Right", "click Right", "click Buy");
        // The message quotes the stored coin count, so 9999 appears in it.
        Assert.Equal("YOU HAVE ONLY 9999 COINS. I AM SORRY BUT THAT IS NOT ENOUGH.", Text("Message"));
        Run("click Ok");
        // The refused purchase leaves GetPlayerShip2 at 0 and the Buy button on screen.
        Assert.Equal(0, Storage.GetPlayerShip2());
        Assert.True(Active("Buy"));
    }

    [Fact]
    public void CampaignLevelTapShowsItsGoAndGoStartsTheLevel()
    {
        Boot();
        Storage.SetPlayerProgress(2);
        Run("click Play", "click Campaign", "click Choose", "click Level01");
        // Only one level button shows its extras at a time: tapping Level02 closes those of
        // Level01.
        Assert.True(Component<ButtonLevel>("Level01").isShowingExtras);
        Run("click Level02");
        Assert.False(Component<ButtonLevel>("Level01").isShowingExtras);
        Assert.True(Component<ButtonLevel>("Level02").isShowingExtras);
        // Go starts the level whose extras are shown: levelType becomes Level02 and the Game scene
        // loads.
        Run("click Go", "wait 0.1");
        Assert.Equal(MyUtil.LevelType.Level02, MyUtil.levelType);
        Assert.Equal("Game", Engine.SceneName);
    }

    [Fact]
    public void MuteSwitchFlipsEveryAudioSourceAndSliderDragSetsTheVolume()
    {
        Boot();
        Run("click Settings", "click Mute");
        tk2dSprite sprite = Component<tk2dSprite>("Mute");
        // The Mute sprite switches between button_sound_off and button_sound_on, and every
        // AudioSource on ManagerAudio follows.
        Assert.Equal(sprite.GetSpriteIdByName("button_sound_off"), sprite.spriteId);
        Assert.All(ManagerAudio.Instance.GetComponents<AudioSource>(), s => Assert.True(s.mute));
        Run("click Mute");
        Assert.Equal(sprite.GetSpriteIdByName("button_sound_on"), sprite.spriteId);
        Assert.All(ManagerAudio.Instance.GetComponents<AudioSource>(), s => Assert.False(s.mute));

        // The track runs from x -1.5 to 1.5: x 0 is half the volume.
        Run("hold MusicSlider", "move 0 1.2", "release");
        // x 0 lies 1.5 along the 3-wide track, and 1.5 / 3 = 0.5.
        Assert.Equal(0.5f, ManagerAudio.Instance.GetVolumeMusic(), 3);
        Run("hold EffectsSlider", "move -3 0.4", "release");
        // x -3 is past the left end, so the handle stops at -1.5 and the volume at 0.
        Assert.Equal(0f, ManagerAudio.Instance.GetVolumeSoundEffects(), 3);
        Assert.Equal(-1.5f, Player.Find("EffectsSlider").transform.position.x, 3);
    }

    [Fact]
    public void PressedButtonsShrinkOrTakeThePressedColourAndComeBack()
    {
        Boot();
        tk2dSprite play = Component<tk2dSprite>("Play");
        Run("hold Play", "wait 0.1");
        // A held Play sprite shrinks to between 0.85 and 0.95; moving away before release brings
        // it back to 1 without leaving the main menu.
        Assert.InRange(play.scale.x, 0.85f, 0.95f);
        Run("move 3 -6", "release", "wait 0.1");
        Assert.Equal(1f, play.scale.x, 3);
        Assert.Equal(ManagerScreen.ScreenType.MainMenu, ManagerScreen.Instance.actualScreen);

        Run("back");
        tk2dSprite yes = Component<tk2dSprite>("Yes");
        Run("hold Yes");
        // Yes takes its ColorOnPressed while held; released away from it, it goes back to white
        // and does not quit.
        Assert.Equal(Component<ButtonColorTK2D>("Yes").ColorOnPressed, yes.color);
        Run("move 0 -5", "release");
        Assert.Equal(Color.white, yes.color);
        Assert.False(player.Quit);
    }
}
