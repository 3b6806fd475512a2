using System;
using System.Linq;
using com.drametor.hsp.unityPlugin;
using Start;
using UnityEngine;
using Xunit;

public class EconomyTests
{
    // The upgrade screen as the Challenge start shows it to a player without a LINE link.
    static void ToUpgrade(int cherries)
    {
        Play.ToMenu();
        Define.coinAllCount = cherries;
        Define.showChallengeRanking = true;
        Application.LoadLevel("Challenge");
        Play.Wait(3);
        Assert.True(V3Manager.instanse.showUpgrade);
    }

    static GameObject BuyButton(string type, int index)
    {
        return UnityEngine.Object.FindObjectsOfType<UIButton>().First(b => b.type_evvetia == type && b.index_evvetia == index).gameObject;
    }

    // The buy button of the store's first pack.
    static void TapFirstPack()
    {
        Assert.True(UIManager.Tap(ViewStore.instanse.scrollList.GetItem(0).transform.FindChild("button").gameObject));
        Play.Wait(0.5f);
    }

    [Fact]
    public void AnUpgradeSpendsCherriesUpToItsCapAndIsRefusedWhenShort()
    {
        ToUpgrade(1000);
        UIManager.Tap(BuyButton("throw", 1));
        Play.Wait(0.5f);
        Assert.Equal((900, 1, 1), (SaveManager.GetInt("Coin"), Define.levelThrow[1], SaveManager.GetInt("LevelT1")));
        ViewSlot.instanse.Show();
        Assert.Equal(2, ViewSlot.instanse.scrollList.Count);

        Define.levelThrow[0] = 5;
        UIManager.Tap(BuyButton("throw", 0));
        Play.Wait(0.5f);
        Assert.Contains(V3Manager._FullUp, Play.Screen);
        Play.Tap("buttonOK");

        Define.coinAllCount = 50;
        UIManager.Tap(BuyButton("item", 0));
        Play.Wait(0.5f);
        Assert.Contains(V3Manager._EmptyCoin, Play.Screen);
        Assert.Equal(1, Define.thunderboltCount);
        Play.Tap("buttonOK");
        Assert.True(V3Manager.instanse.showStore);
    }

    [Fact]
    public void ACloverPackIsBoughtWithCherries()
    {
        ToUpgrade(10);
        Define.cloverCount = 2;
        Play.Tap("cloverButton");
        Assert.Contains("CLOVER SHOP", Play.Screen);
        TapFirstPack();
        Assert.Equal((3, 0), (SaveManager.GetInt("Clover"), SaveManager.GetInt("Coin")));
        TapFirstPack();
        Assert.Contains(V3Manager._EmptyCoin, Play.Screen);
        Assert.Equal(3, Define.cloverCount);
    }

    [Fact]
    public void CloversComeBackEveryTenMinutesAlsoAcrossARestart()
    {
        Play.ToMenu();
        Define.cloverCount = 3;
        Play.Wait(601);
        Assert.Equal((4, 4), (Define.cloverCount, SaveManager.GetInt("Clover")));

        // Closed for 700 s with two clovers: the timer had 100 s left, so two come back.
        SaveManager.SetInt("Clover", 2);
        SaveManager.SetLong("CloverTimer", DateTime.UtcNow.Ticks / 10000000 - 700 + 100);
        Play.Again();
        Play.Wait(5);
        Assert.Equal(4, Define.cloverCount);
    }

    [Fact]
    public void ACherryPurchaseIsLeftUnpaidUnlessTheTestPaysAndIsCreditedOnce()
    {
        Play.ToMenu();
        Play.Tap("buttonPlay");
        Play.Tap("cherryButton");
        Assert.Contains("CHERRY SHOP", Play.Screen);
        TapFirstPack();
        Play.Wait(1);
        Assert.Contains("payment failed.", Play.Screen);
        Assert.Equal(10, SaveManager.GetInt("Coin"));
        Assert.Contains("purchase a_10170_g_0001", HSPUnityPluginActivity.Calls);

        Play.Tap("buttonOK");
        HSPUnityPluginActivity.PaymentApproved = true;
        TapFirstPack();
        Play.Wait(1);
        Assert.Equal(10010, SaveManager.GetInt("Coin"));
        ViewStore.instanse.RequestItemDelivery();
        Play.Wait(1);
        Assert.Equal(10010, SaveManager.GetInt("Coin"));
    }
}
