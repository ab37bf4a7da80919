/*
 * Shows a bottom banner ad only when the stored VIP value is 0. Awake initializes the ads SDK,
 * Start creates and loads the banner, and OnDestroy removes it.
 */
using UnityEngine;
using GoogleMobileAds.Api;
///  ==== ! 廣告物件 ! ====
public class AdmobBar : MonoBehaviour
{
    private BannerView bannerView;

    private void Awake()
    {
        //重要
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);

    }
    void Start ()
    {
        if (PlayerPrefs.GetInt("VIP") == 0)
        {
            RequsetBanner();
        }
    }
    private void RequsetBanner()
    {
        //正式ID
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        this.bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        this.bannerView.LoadAd(request);
    }

    //換場景時收掉橫幅
    private void OnDestroy()
    {
        // bannerView is assigned only in RequsetBanner, so it stays null when VIP is nonzero; this
        // check covers that case.
        if (this.bannerView != null)
        {
            this.bannerView.Destroy();
        }
    }
}
