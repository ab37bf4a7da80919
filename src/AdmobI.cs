/*
 * Loads a full-screen interstitial ad for players whose stored VIP value is 0 and shows it on
 * demand. A four-second retry loop keeps requesting until an ad reports loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
///  ==== ! 廣告物件 ! ====
public class AdmobI : MonoBehaviour
{
    public InterstitialAd MyAd;

    private void Awake()
    {
        //重要
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
    }

    // Use this for initialization
    void Start ()
    {
        //重要
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        if (PlayerPrefs.GetInt("VIP") == 0)
        {
            MyAd = new InterstitialAd(adUnitId);

            LoadAd();
        }  
	}


    //讀取廣告
    public void LoadAd()
    {
        AdRequest request = new AdRequest.Builder().Build();
        MyAd.LoadAd(request);
        StartCoroutine(RetryLoad());
    }

    //沒看到？過一下下再讀一次
    IEnumerator RetryLoad()
    {
        // Each LoadAd starts another RetryLoad, so the loop repeats every 4 seconds and stops only
        // once IsLoaded is true.
        yield return new WaitForSeconds(4);

        if (!MyAd.IsLoaded())
        {
            LoadAd();
        }
    }


    //播放廣告
    public void ShowAd()
    {
        if (PlayerPrefs.GetInt("VIP") == 0)
        {
            if (MyAd.IsLoaded())
            {
                // After showing, MyAd becomes a fresh, unloaded instance. The following RetryLoad
                // finds it unloaded after 4 seconds and calls LoadAd.
                MyAd.Show();
                //插頁廣告只能用一次，換一個新的
                MyAd = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
                //重讀廣告
                StartCoroutine(RetryLoad());
            }
            else
            {
                LoadAd();
            }
        }
    }
}
