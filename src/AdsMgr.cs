using CSJ;
using QFramework;
using UnityEngine;

/// <summary>
/// Ad manager: one wrapper per ad slot of the two platforms, Tencent GDT and Pangle (CSJ). A caller
/// sets a wrapper's AdsID to pick the slot, then shows it.
/// </summary>
public class AdsMgr : Singleton<AdsMgr>
{
    public Gdt_Ads_Reward mGDTWv = new Gdt_Ads_Reward("<GDT_REWARD_VIDEO_AD_ID>");
    public GdtBannerAd mGdtBanner = new GdtBannerAd("<GDT_BANNER_AD_ID>");
    public CsjRewardAd mCsjWv = new CsjRewardAd("<CSJ_REWARD_VIDEO_AD_ID>");
    public CsjBannerAd mCsjBanner = new CsjBannerAd("<CSJ_BANNER_AD_ID>");
    public CsjInteractionAd mCsjInteraction = new CsjInteractionAd("<CSJ_INTERSTITIAL_AD_ID>");

    private AdsMgr()
    {
        // The SDKs are ready as soon as the manager exists; PlatformInit again is harmless.
        PlatformInit();
    }

    /// <summary>
    /// Initialises the Pangle SDK (the GDT SDK needs no init call here).
    /// </summary>
    public void PlatformInit()
    {
        AdSdk.Init("<CSJ_APP_ID>");
    }

    /// <summary>
    /// Shows the reward video of ad; when the reward arrives the task is reported as done through
    /// WebCenter.ReqFinishTask, which re-enables btn. Without a reward nothing is reported.
    /// </summary>
    public void RunReward(AdsReward ad, IBtn btn, ItemBase item)
    {
        ad.DelOnReward = id =>
        {
            ad.DelOnReward = none => { };
            _ = WebCenter.ReqFinishTask(btn, item as DataItem);
        };
        if (ad is CsjRewardAd csj) csj.ShowRewardAd();
        else if (ad is Gdt_Ads_Reward gdt) gdt.ShowRewardVideoAd();
    }
}

/// <summary>
/// GDT banner slot: a banner view of the current slot, replacing any banner on screen.
/// </summary>
public class GdtBannerAd : AdsReward
{
    private Tencent.GDT.BannerView mBanner;

    public GdtBannerAd(string id) : base(id)
    {
    }

    public void LoadAndShowBanner()
    {
        CloseBannerAdView();
        mBanner = new Tencent.GDT.BannerView(IdAndroid);
        mBanner.LoadAndShow();
    }

    public void CloseBannerAdView()
    {
        mBanner?.Close();
        mBanner = null;
    }
}

/// <summary>
/// Pangle reward video. Each show loads a fresh ad for the current slot and shows it once loaded;
/// the SDK callbacks are sent as EventAds of platform CSJSDK, and the reward runs DelOnReward.
/// </summary>
public class CsjRewardAd : AdsReward, IRewardAdListener
{
    public CsjRewardAd(string id) : base(id)
    {
    }

    public void ShowRewardAd()
    {
        var ad = new RewardVideoAd(IdAndroid);
        ad.LoadAd(() => ad.ShowAd(this), OnError);
    }

    public void OnAdShow()
    {
    }

    public void OnRewardVerify(bool rewardVerify)
    {
        if (!rewardVerify) return;
        TypeEventSystem.Send(new EventAds { OnReward = true, platform = AdPlatform.CSJSDK, IdAndroid = AdsID });
        DelOnReward(AdsID);
    }

    public void OnAdClose()
    {
        TypeEventSystem.Send(new EventAds { OnClose = true, platform = AdPlatform.CSJSDK, IdAndroid = AdsID });
    }

    public void OnError(int code, string message)
    {
        Debug.Log("CSJ reward OnError-" + code + "-" + message);
        TypeEventSystem.Send(new EventAds { OnError = true, platform = AdPlatform.CSJSDK, IdAndroid = AdsID });
    }
}

/// <summary>
/// Pangle express banner slot.
/// </summary>
public class CsjBannerAd : AdsReward
{
    private ExpressBannerAd mBanner;

    public CsjBannerAd(string id) : base(id)
    {
    }

    /// <summary>
    /// Replaces any banner on screen with one of the current slot.
    /// </summary>
    public void ShowExpressBannerAd()
    {
        HideExpressBannerAd();
        mBanner = new ExpressBannerAd(IdAndroid);
        mBanner.LoadAndShow(() => { }, (code, msg) => Debug.Log("CSJ banner OnError-" + code + "-" + msg));
    }

    public void HideExpressBannerAd()
    {
        mBanner?.Hide();
        mBanner = null;
    }
}

/// <summary>
/// Pangle express interstitial slot: loads and shows as soon as loaded.
/// </summary>
public class CsjInteractionAd : AdsReward
{
    public CsjInteractionAd(string id) : base(id)
    {
    }

    public void LoadExpressInterstitialAd()
    {
        new ExpressInterstitialAd(IdAndroid).LoadAndShow(() => { }, () => { },
            (code, msg) => Debug.Log("CSJ interstitial OnError-" + code + "-" + msg));
    }
}
