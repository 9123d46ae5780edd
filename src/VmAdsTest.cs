/*
 * View model for an ad test screen with two reward-video buttons and one test button. It listens
 * for EventAds for its whole lifetime and sets both reward buttons back to interactable when an
 * ad-closed event arrives. The test button closes both banners and then sends such a closed event
 * itself, which runs that same handler.
 */
using UnityEngine;
using QFramework.Example;
using QFramework;

public class VmAdsTest : VmBase
{
    public VmBtn BtnTxAdsWx = new VmBtn();
    public VmBtn BtnCsjAdsWx = new VmBtn();
    public VmBtn BtnTest = new VmBtn();

    public VmAdsTest()
    {
        TypeEventSystem.Register<EventAds>(EventAdsOnReward);
        BtnTxAdsWx.DelOnBtn = () =>
        {
            Singleton<AdsMgr>.Instance.mGDTWv.ShowRewardVideoAd();
        };
        BtnCsjAdsWx.DelOnBtn = () =>
        {
            Singleton<AdsMgr>.Instance.mCsjWv.ShowRewardAd();
        };
        BtnTest.DelOnBtn = () =>
        {
            Singleton<AdsMgr>.Instance.mGdtBanner.CloseBannerAdView();
            Singleton<AdsMgr>.Instance.mCsjBanner.HideExpressBannerAd();
            // The event sent here has OnClose set, so EventAdsOnReward runs and makes both reward
            // buttons interactable again.
            TypeEventSystem.Send(new EventAds { OnClose = true, platform = AdPlatform.CSJSDK, IdAndroid= "addfs" });
        };
    }
    
    private void EventAdsOnReward(EventAds ea)
    {
        // Events without OnClose, such as reward notices, leave the buttons unchanged.
        if (!ea.OnClose) return;
        BtnTxAdsWx.Interactable.Value = true;
        BtnCsjAdsWx.Interactable.Value = true;
    }
}
