/*
 * Tests the shop's free-coins offer. No video is ready before the shop opens, and the FreeCoins
 * button appears once it has opened. One click adds the StandInReward to the stored coins and
 * hides the button until the shop is opened again.
 */
using ChartboostSDK;
using Xunit;

/// <summary>The shop's rewarded video, through ManagerChartboost and the ad stand-in.</summary>
public class FreeCoinsTests : PlayerFixture
{
    [Fact]
    public void FreeCoinsButtonShowsOnceAVideoIsCachedAndAddsTheReward()
    {
        Boot();
        Storage.SetCoins(10);
        Chartboost.StandInReward = 40;
        Assert.False(ManagerChartboost.Instance.HasRewardedVideo());
        Run("click Shop", "wait 0.5");
        Assert.True(Active("FreeCoins"));
        Run("click FreeCoins");
        // The 10 stored coins plus the reward of 40.
        Assert.Equal(50, Storage.GetCoins());
        Run("wait 0.5");
        Assert.False(Active("FreeCoins"));
        Assert.Equal("50", Text("Coins"));
        Run("click Back", "click Shop", "wait 0.5");
        Assert.True(Active("FreeCoins"));
    }
}
