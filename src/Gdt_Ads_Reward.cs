/*
 * Shows Tencent GDT rewarded video ads, loading one on demand. ShowRewardVideoAd loads when no ad
 * is held, and the listener's OnAdLoaded calls it again to show the ad. The listener only sends
 * EventAds through TypeEventSystem; the handler each instance registers in its constructor turns
 * them into the reward callback, server posts for clicks and errors, and clearing of the static
 * ad.
 */
using QFramework;
using Tencent.GDT;
using UnityEngine;

public class Gdt_Ads_Reward : AdsReward
{
    private static RewardVideoAd rewardVideoAd;

    private bool volumeOn = true;

    public Gdt_Ads_Reward(string id) : base(id)
    {
        // Each instance registers its own handler, so every instance receives every EventAds that
        // is sent.
        TypeEventSystem.Register<EventAds>(EventAdsOnReward);
    }

    void EventAdsOnReward(EventAds ea)
    {
        if(ea.OnReward){
            // Platform 0 marks events sent by the Android listener below.
            if (ea.platform==0)
            {
                this.DelOnReward(ea.IdAndroid);
                // Clearing after a reward makes the next show load a fresh ad.
                rewardVideoAd = null;
            }
        }

        if (ea.OnClick)
        {
            Singleton<WebUtil>.Instance.Post("ads/click", "");
        }

        if (ea.OnError)
        {
            Singleton<WebUtil>.Instance.Post("ads/push", "");
        }

        // A failed or closed ad is cleared too, so the next show loads a fresh one.
        if ((ea.OnError || ea.OnClose) && ea.platform==0)
        {
            rewardVideoAd = null;
        }
    }


    public void LoadRewardVideoAd()
    {
        rewardVideoAd = new RewardVideoAd(IdAndroid);
        rewardVideoAd.SetListener(new ListenerOnLoadRewardVideoAd(this));
        // volumeOn starts true, so videos play unmuted.
        rewardVideoAd.SetVideoMuted(!volumeOn);
        rewardVideoAd.LoadAd();
    }

    public void ShowRewardVideoAd()
    {
        if (rewardVideoAd == null)
        {
            LoadRewardVideoAd();
            return;
        }

        rewardVideoAd.ShowAD();
    }
}

public sealed class ListenerOnLoadRewardVideoAd : IRewardVideoAdListener
{
    private Gdt_Ads_Reward mAds;

    public ListenerOnLoadRewardVideoAd(Gdt_Ads_Reward rewardvideo)
    {
        mAds = rewardvideo;
    }

    public void OnAdLoaded()
    {
        // The ad field is now set, so this second call shows the ad instead of loading again.
        mAds.ShowRewardVideoAd();
    }

    public void OnVideoCached()
    {
    }

    public void OnAdShown()
    {
    }

    public void OnAdExposured()
    {
    }

    public void OnRewarded()
    {
        TypeEventSystem.Send(new EventAds(){OnReward = true, platform = 0, IdAndroid =  mAds.AdsID});
    }

    public void OnAdClicked()
    {
        Debug.Log("OnAdClicked-");
        TypeEventSystem.Send(new EventAds(){OnClick = true, platform = 0, IdAndroid = mAds.AdsID});
    }

    public void OnVideoCompleted()
    {
    }

    public void OnAdClosed()
    {
        TypeEventSystem.Send(new EventAds(){OnClose = true, platform = 0, IdAndroid = mAds.AdsID});
    }

    public void OnError(AdError error)
    {
        Debug.Log("OnError-" + error.GetErrorCode() + "-" + error.GetErrorMsg());
        TypeEventSystem.Send(new EventAds(){OnError = true, platform = 0, IdAndroid = mAds.AdsID});
    }
}
