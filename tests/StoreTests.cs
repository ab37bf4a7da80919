/*
 * Checks rewarded, banner and interstitial ads and in-app purchase against the ad and purchasing
 * stubs. Because an ad load finishes one simulated second after it is requested, the tests count
 * "loaded" lines at chosen points of Engine time.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class StoreTests
{
    [Fact]
    public void A_watched_ad_gives_VIP_permission_for_the_session_and_requests_the_next()
    {
        Play.Main01();
        Play.Load01();
        Host.Tap("VIP_Page_Btn");
        Host.Tap("Watch_Ad_Btn");
        Assert.True(Play.Said("ad: rewarded video shown"));
        Assert.True(Play.Get<_01_GameControl>("MusicControl").VIP_Permission);
        // A second tap shows nothing more, since the stub's Show already consumed the loaded
        // video.
        Host.Tap("Watch_Ad_Btn");
        Assert.Equal(1, Play.Count("ad: rewarded video shown"));
        // One second covers the stub's load delay for the video requested after the reward.
        Engine.Run(1f);
        Assert.Equal(4, Play.Count("ad: rewarded video loaded"));
        Host.Tap("VIP_Close_Btn");
        Host.Tap("VIP_Page_Btn");
        Engine.Run(0.5f);
        Assert.True(Play.Taps("VIP_Chapter_0"));
        // The permission from the ad is not written to PlayerPrefs, so VIP stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("VIP"));
    }

    [Fact]
    public void An_ad_closed_without_the_reward_unlocks_nothing()
    {
        Play.Main01();
        // Called directly, with a null sender and no reward event before it.
        Play.Get<AdmobGet>("Admob").HandleRewardBasedVideoClosed(null, EventArgs.Empty);
        Assert.False(Play.Get<_01_GameControl>("MusicControl").VIP_Permission);
    }

    [Fact]
    public void A_free_user_gets_a_banner_and_interstitials_that_reload()
    {
        Play.Home();
        Assert.True(Play.Said("ad: banner shown at Bottom"));
        Play.Load01();
        Assert.True(Play.Said("ad: banner removed"));
        Assert.Equal(1, Play.Count("ad: interstitial loaded"));
        Play.Lesson(0, 0);
        Host.Tap("Back_Btn");
        Assert.True(Play.Said("ad: interstitial shown"));
        // The tap already ran 0.2 s; the next interstitial load lands only within the last 0.2 s
        // of a further 5 s.
        Engine.Run(4.8f);
        Assert.Equal(1, Play.Count("ad: interstitial loaded"));
        Engine.Run(0.2f);
        Assert.Equal(2, Play.Count("ad: interstitial loaded"));
        AdmobI admob = Play.Get<AdmobI>("Admob");
        admob.ShowAd();
        // The second ShowAd finds nothing loaded, so the shown count rises by one, not two.
        admob.ShowAd();
        Engine.Run(1f);
        Assert.Equal(2, Play.Count("ad: interstitial shown"));
        Assert.Equal(3, Play.Count("ad: interstitial loaded"));

        Play.Main01(999);
        Assert.False(Play.Said("ad: banner shown at Bottom"));
        Assert.False(Play.Said("ad: interstitial loaded"));
    }

    [Fact]
    public void Buying_sets_VIP_999_and_thanks_and_a_buyer_has_no_buy_button()
    {
        Play.Main01();
        Assert.True(Play.Said("初始化成功"));
        Host.Tap("VIP_Page_Btn");
        Host.Tap("Buy_Btn");
        Assert.Equal(999, PlayerPrefs.GetInt("VIP"));
        // After buying, the buy button is hidden, whereas a returning buyer's button stays but
        // takes no taps.
        Assert.True(Play.Seen("Thanks_Text"));
        Assert.False(Play.Seen("Buy_Btn"));

        Play.Main01(999);
        Assert.False(Play.Get<UnityEngine.UI.Button>("Buy_Btn").interactable);
    }

    [Fact]
    public void ProcessPurchase_grants_only_the_VIP_product()
    {
        Play.Main01();
        Purchaser purchaser = Play.Get<Purchaser>("Purchaser");
        PurchaseProcessingResult result = purchaser.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition("other"))));
        Assert.Equal(PurchaseProcessingResult.Complete, result);
        Assert.True(Play.Said("發生錯誤，無法辨識商品!"));
        Assert.Equal(0, PlayerPrefs.GetInt("VIP"));
        purchaser.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(Purchaser.LanrotraVIP))));
        Assert.Equal(999, PlayerPrefs.GetInt("VIP"));
        Assert.True(Host.Find("Thanks_Text").activeSelf);
    }

    [Fact]
    public void Restore_says_why_it_cannot_before_and_after_set_up()
    {
        Play.Home();
        SceneManager.LoadSceneAsync("01");
        // 0.08 s is 4 frames, too early for initialisation; 5 frames later it has happened.
        Engine.Run(0.08f);
        Play.Get<Purchaser>("Purchaser").RestorePurchases();
        Assert.True(Play.Said("RestorePurchases FAIL. Not initialized."));
        Engine.Run(0.1f);
        Play.Get<Purchaser>("Purchaser").RestorePurchases();
        // LinuxPlayer comes from the fixed platform of the UnityEngine stub.
        Assert.True(Play.Said("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer"));
    }
}
