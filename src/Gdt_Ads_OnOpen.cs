/*
 * Loads and shows a Tencent GDT splash ad on Android, with this object receiving its listener
 * callbacks. LoadSplash creates the ad and registers this object as its listener; OnAdLoaded marks
 * it loaded and calls ShowSplashAd, which puts the ad in a new native container. Calling
 * ShowSplashAd before loading finishes only starts another load. Errors and closing both invoke
 * DelOnEnd.
 */
using System;
using Tencent.GDT;
using UnityEngine;

public class Gdt_Ads_OnOpen : ISplashAdListener
{
    /// <summary>
    /// Must be set before loading, since OnError and OnAdClosed call it without a null check.
    /// </summary>
    public Action DelOnEnd;

    private SplashAd ad;
    /// <summary>
    /// Static, so the loaded flag and the container are shared by every instance.
    /// </summary>
    private static bool isLoaded;
    private static AndroidJavaObject container;

    /// <summary>
    /// 展示开屏广告
    /// </summary>
    public void ShowSplashAd()
    {
        if (ad == null || !isLoaded)
        {
            string msg = "请先加载广告";
            if (!isLoaded)
            {
                msg = "等待广告加载完成";
            }

            Debug.Log(msg);
            LoadSplash();
            return;
        }
        container = BridgeAndroid.NewAdContainer();
        BridgeAndroid.ShowView(container,false);
        ad.Show(container);
    }

    /// <summary>
    /// 加载开屏广告
    /// </summary>
    public void LoadSplash()
    {
        // Cleared first so ShowSplashAd refuses the new ad until OnAdLoaded sets it again.
        isLoaded = false;
        ad = new SplashAd(Constants.splashPosId);
        ad.SetListener(this);
        ad.SetFetchDelay(3000);
        ad.SetSkipView(null);
        ad.LoadAd();
    }
    
    public void OnAdLoaded()
    {
        isLoaded = true;
        string msg = "OnAdLoaded";
        Debug.unityLogger.Log(msg);
        ShowSplashAd();
    }

    public void OnError(AdError error)
    {
        error.GetErrorCode();
        var errMsg = error.GetErrorMsg();
        var msg = "OnError" + errMsg;
        Debug.unityLogger.Log(msg);
        DelOnEnd();
    }

    public void OnAdExposured()
    {
        string msg = "OnAdExposured";
        Debug.unityLogger.Log(msg);
    }

    public void OnAdClicked()
    {
        string msg = "OnAdClicked";
        Debug.unityLogger.Log(msg);
    }

    public void OnAdShown()
    {
        string msg = "OnAdShown";
        Debug.unityLogger.Log(msg);
    }

    public void OnAdClosed()
    {
        string msg = "OnAdClosed";
        Debug.unityLogger.Log(msg);
        DelOnEnd();
    }

    public void OnAdTick(long leftTime)
    {
        var msg = "OnAdTick=" + leftTime;
        Debug.unityLogger.Log(msg); 
    }
}
