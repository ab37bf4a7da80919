// 替身：Google Mobile Ads 廣告外掛（GoogleMobileAds.Api），不是真的廣告服務。
// 廣告在模擬時間 1 秒後載入；顯示與移除的廣告各印成一行。獎勵影片播放時依序觸發
// OnAdOpening、OnAdStarted、OnAdRewarded、OnAdClosed。AdPosition 等列舉在 src/GoogleMobileAds。
using System;
using System.Collections;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>
        /// Does nothing here, whereas the real call starts the Mobile Ads SDK.
        /// </summary>
        public static void Initialize(string appId) { }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { public string Message; }
    public class CustomNativeEventArgs : EventArgs { }
    public class Reward : EventArgs { public string Type; public double Amount; }

    public class BannerView
    {
        readonly AdPosition m_Position;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { m_Position = position; }
        public void LoadAd(AdRequest request) { Engine.Say("ad: banner shown at " + m_Position); }
        public void Destroy() { Engine.Say("ad: banner removed"); }
    }

    /// 共用的載入：1 秒後完成
    static class AdLoad
    {
        public const float Delay = 1f;
        public static void After(Action done) { Engine.Start(null, Wait(done)); }
        /// <summary>
        /// Every load here succeeds after a fixed second, so OnAdFailedToLoad is never raised; real
        /// loads can fail.
        /// </summary>
        static IEnumerator Wait(Action done) { yield return new WaitForSeconds(Delay); done(); }
    }

    /// 用過即丟：顯示過的插頁廣告不會再載入
    public class InterstitialAd
    {
        bool m_Loaded, m_Shown;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { if (!m_Shown) AdLoad.After(() => { m_Loaded = true; Engine.Say("ad: interstitial loaded"); }); }
        public bool IsLoaded() { return m_Loaded; }

        public void Show()
        {
            if (!m_Loaded) return;
            m_Loaded = false;
            m_Shown = true;
            Engine.Say("ad: interstitial shown");
        }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd m_Instance;
        bool m_Loaded;

        static RewardBasedVideoAd() { Engine.m_OnReset += () => m_Instance = null; }
        public static RewardBasedVideoAd Instance { get { return m_Instance ?? (m_Instance = new RewardBasedVideoAd()); } }

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            AdLoad.After(() =>
            {
                m_Loaded = true;
                Engine.Say("ad: rewarded video loaded");
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() { return m_Loaded; }

        public void Show()
        {
            if (!m_Loaded) return;
            m_Loaded = false;
            Engine.Say("ad: rewarded video shown");
            // All four events fire at once here with a fixed reward; the real ad raises them over
            // the course of playback.
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
