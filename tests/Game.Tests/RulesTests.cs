/*
 * Checks game rules by calling the classes directly rather than through pointer input. It covers
 * which shop items count as affordable and what Storage holds at first and after ResetData. It
 * also checks that ManagerTime's pause holds back a WaitSomeSeconds callback until Continue.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules of the added classes that the jobs rest on, run through the real classes.</summary>
public class RulesTests : PlayerFixture
{
    [Fact]
    public void ItemsForSaleCountOnlyAffordablePricesAndNeverMax()
    {
        Boot();
        Storage.SetCoins(50);
        Assert.Equal(1, MyUtil.GetAmountItemCanBuy()); // the shield's 50, equal to the coins
        Storage.SetCoins(3000);
        Storage.SetItemMagneticField(1);               // price -1: MAX
        Storage.SetItemEnergyBall(3);
        Assert.Equal(4, MyUtil.GetAmountItemCanBuy());
    }

    [Fact]
    public void StorageStartsAtProgressOneAndResetGivesTheFirstValuesBack()
    {
        Boot();
        Assert.Equal(1, Storage.GetPlayerProgress());
        Assert.Equal(0, Storage.GetCoins());
        Storage.SetPlayerProgress(7);
        Storage.SetCoins(900);
        Storage.SetItemShield(2);
        MyUtil.SetPlayerStars(MyUtil.LevelType.Level03, 2);
        // Stars are stored per level and read back by the level's number.
        Assert.Equal(2, MyUtil.GetPlayerStars((int)MyUtil.LevelType.Level03));
        Storage.ResetData();
        Assert.Equal(1, Storage.GetPlayerProgress());
        // One sum covers the coins, shields and Level03 stars, so each must be back at 0.
        Assert.Equal(0, Storage.GetCoins() + Storage.GetItemShield() + MyUtil.GetPlayerStars(3));
    }

    [Fact]
    public void PauseHoldsWaitSomeSecondsUntilContinue()
    {
        Boot();
        bool called = false;
        ManagerTime.Instance.StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(0.5f, () => called = true));
        ManagerTime.Instance.Pause();
        Run("wait 2");
        // Two seconds pass while paused and the 0.5 s delay has still not run out.
        Assert.False(called);
        Assert.True(ManagerTime.Instance.isPaused);
        ManagerTime.Instance.Continue();
        Run("wait 0.6");
        // The 0.6 s after Continue covers the 0.5 s delay, so the callback has now run.
        Assert.True(called);
    }
}
