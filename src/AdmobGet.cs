/*
 * Runs a rewarded video ad that grants VIP_Permission on the linked _01_GameControl when the video
 * is watched to the reward point. It is active only when the stored VIP value is 0. Start
 * subscribes handlers to the shared RewardBasedVideoAd instance and requests the first video, and
 * OnDestroy removes those handlers. UserOptToWatchAd shows a loaded video or requests one. The
 * reward and close callbacks talk through the prize flag, and every close starts the next load.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
///  ==== ! 廣告物件 ! ====
public class AdmobGet : MonoBehaviour
{
    public _01_GameControl GameControl;

    public RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Set when the reward event fires and read when the ad closes. The unlock happens on close,
    /// and only if a reward arrived during that showing.
    /// </summary>
    private bool prize;
    //看個廣告就給你解鎖

    private void Awake()
    {
        prize = false;

        if (PlayerPrefs.GetInt("VIP") == 0)
        {
            //重要
            string appId = "YOUR_ADMOB_APP_ID";
            MobileAds.Initialize(appId);
            
        }      
    }

    // Use this for initialization
    public void Start()
    {
        if (PlayerPrefs.GetInt("VIP") == 0)
        {
            // Get singleton reward based video ad reference.
            this.rewardBasedVideo = RewardBasedVideoAd.Instance;

            // Register for ad events.
            this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
            this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
            this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
            this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

            this.rewardBasedVideo = RewardBasedVideoAd.Instance;

            this.RequestRewardBasedVideo();
        }
    }

    //場景卸下時解除註冊，免得單例還叫到已經銷毀的物件
    private void OnDestroy()
    {
        if (this.rewardBasedVideo != null)
        {
            this.rewardBasedVideo.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
            this.rewardBasedVideo.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
            this.rewardBasedVideo.OnAdOpening -= this.HandleRewardBasedVideoOpened;
            this.rewardBasedVideo.OnAdStarted -= this.HandleRewardBasedVideoStarted;
            this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
            this.rewardBasedVideo.OnAdClosed -= this.HandleRewardBasedVideoClosed;
            this.rewardBasedVideo.OnAdLeavingApplication -= this.HandleRewardBasedVideoLeftApplication;
        }
    }

    private void RequestRewardBasedVideo()
    {
        //重要
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";

        // Cleared on every request so a reward from an earlier showing cannot carry over to the
        // next close.
        prize = false;
        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }

    public void UserOptToWatchAd()
    {
        // If nothing is loaded, the tap only starts a new load and nothing is shown. The user has
        // to tap again once loading finishes.
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardBasedVideo();
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // A video closed before the reward event leaves prize false, so nothing is granted. The
        // permission is set only on GameControl and is not written to PlayerPrefs here.
        if(prize == true)
        {
            prize = false;

            GameControl.VIP_Permission = true;
        }

        // Requests a fresh video after every close, rewarded or not, so the next tap can find one
        // loaded.
        RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        prize = true;
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }
}
