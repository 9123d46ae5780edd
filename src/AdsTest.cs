/*
 * Wires the on-screen test buttons to ad, web page and game-center actions when the component
 * starts. Start attaches one click handler to each button. Most ad handlers set an ad ID on the
 * matching ad object held by the AdsMgr singleton and then ask it to show or load. The task-center
 * button first awaits ReqH5TaskUrl, which stores the server's task URL on ModelUser, and then
 * opens UiWebPage with that stored URL.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework.Example;
using QFramework;

public class AdsTest : MonoBehaviour
{
    public string url;
    public Button BtnGdtVideo;
    public Button BtnGdtBanner;
    public Button BtnGdtInit;
    public Button BtnGdtCloseBanner;
    public Button BtnGameCenter;
    public Button BtnTaskCenter;
    public Button BtnBackHome;
    public Button BtnMiniProg;
    public Button BtnCsjVideo;
    public Button BtnCsjBanner;
    public Button BtnCsjCloseBanner;
    public Button BtnCsjExpress;
    public Button BtnCsjCloseExpress;
    public Button BtnCsjInter;

    private void Start()
    {
        // RemoveAllListeners only drops listeners added from script, so handlers wired in the
        // Inspector still fire alongside the one added next.
        BtnGdtVideo.onClick.RemoveAllListeners();
        BtnGdtVideo.onClick.AddListener(() =>
        {
            Debug.Log("腾讯激励视频");
            // The ad ID is written before the show call on the same instance, so that call sees
            // the ID set here; the same order holds for every other ad button below.
            Singleton<AdsMgr>.Instance.mGDTWv.AdsID = "<GDT_REWARD_VIDEO_AD_ID>";
            Singleton<AdsMgr>.Instance.mGDTWv.ShowRewardVideoAd();
        });

        BtnGdtBanner.onClick.RemoveAllListeners();
        BtnGdtBanner.onClick.AddListener(() =>
        {
            Debug.Log("腾讯横幅广告");
            Singleton<AdsMgr>.Instance.mGdtBanner.AdsID = "<GDT_BANNER_AD_ID>";
            Singleton<AdsMgr>.Instance.mGdtBanner.LoadAndShowBanner();
        });

        BtnGdtInit.onClick.RemoveAllListeners();
        BtnGdtInit.onClick.AddListener(() =>
        {
            Debug.Log("腾讯初始化");
            // Calls PlatformInit on the ad manager.
            Singleton<AdsMgr>.Instance.PlatformInit();
        });

        BtnGdtCloseBanner.onClick.RemoveAllListeners();
        BtnGdtCloseBanner.onClick.AddListener(() =>
        {
            Debug.Log("腾讯关闭Banner");
            Singleton<AdsMgr>.Instance.mGdtBanner.CloseBannerAdView();
        });

        BtnCsjVideo.onClick.RemoveAllListeners();
        BtnCsjVideo.onClick.AddListener(() =>
        {
            Debug.Log("穿山甲激励视频广告");
            Singleton<AdsMgr>.Instance.mCsjWv.AdsID = "<CSJ_REWARD_VIDEO_AD_ID>";
            Singleton<AdsMgr>.Instance.mCsjWv.ShowRewardAd();
        });

        BtnCsjBanner.onClick.RemoveAllListeners();
        BtnCsjBanner.onClick.AddListener(() =>
        {
            Debug.Log("穿山甲横幅广告");
            Singleton<AdsMgr>.Instance.mCsjBanner.AdsID = "<CSJ_BANNER_AD_ID>";
            Singleton<AdsMgr>.Instance.mCsjBanner.ShowExpressBannerAd();
        });

        BtnCsjCloseBanner.onClick.RemoveAllListeners();
        BtnCsjCloseBanner.onClick.AddListener(() =>
        {
            Debug.Log("打开H5任务中心");
            UIKit.OpenPanel<UiWebPage>();
        });

        BtnBackHome.onClick.RemoveAllListeners();
        BtnBackHome.onClick.AddListener(() =>
        {
            Debug.Log("返回页面");
            UIKit.ClosePanel<UiWebPage>();
        });

        BtnCsjExpress.onClick.RemoveAllListeners();
        BtnCsjExpress.onClick.AddListener(() =>
        {
            Debug.Log("穿山甲插屏广告");
        });

        BtnCsjCloseExpress.onClick.RemoveAllListeners();
        BtnCsjCloseExpress.onClick.AddListener(() =>
        {
            Debug.Log("穿山甲关闭插屏广告");
        });

        BtnGameCenter.onClick.RemoveAllListeners();
        BtnGameCenter.onClick.AddListener(() =>
        {
            Debug.Log("打开多游游戏中心");
            // Passes the current ModelUser id and a fixed 0 to the Android bridge.
            MonoSingleton<BridgeAndroid>.Instance.OpenGameCenter(MonoSingleton<ModelUser>.Instance.UserId, 0);
        });

        BtnTaskCenter.onClick.RemoveAllListeners();
        // The handler is async so the panel opens only after the URL request completes. If the
        // request does not succeed, H5TaskUrl is left as it was and the panel opens with that
        // older value.
        BtnTaskCenter.onClick.AddListener(async () =>
        {
            Debug.Log("打开H5任务中心");
            await ReqH5TaskUrl();
            UIKit.OpenPanel<UiWebPage>(new UiWebPageData { urlOrHtml = 0, title = "任务中心", strUrl = MonoSingleton<ModelUser>.Instance.H5TaskUrl });
        });

        BtnMiniProg.onClick.RemoveAllListeners();
        BtnMiniProg.onClick.AddListener(() =>
        {
            Debug.Log("拉起小程序");
        });

        BtnCsjInter.onClick.RemoveAllListeners();
        BtnCsjInter.onClick.AddListener(() =>
        {
            Debug.Log("穿山甲中断广告");
            Singleton<AdsMgr>.Instance.mCsjInteraction.AdsID = "<CSJ_INTERSTITIAL_AD_ID>";
            Singleton<AdsMgr>.Instance.mCsjInteraction.LoadExpressInterstitialAd();
        });
    }

    /** 获取H5任务中心地址 */
    internal static async System.Threading.Tasks.Task ReqH5TaskUrl()
    {
        // Posts to "index/get_url" with an empty body and reads the reply as InfoH5Task; only a
        // reply whose success is true overwrites the stored URL.
        var info = await Singleton<WebUtil>.Instance.RequestPost<InfoH5Task>("index/get_url", "");
        if (info.success)
        {
            MonoSingleton<ModelUser>.Instance.H5TaskUrl = info.data.url;
        }
    }
}
