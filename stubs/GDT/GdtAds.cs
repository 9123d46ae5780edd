// Stand-in for the Tencent GDT (广点通) ads SDK for Unity (Tencent.GDT): splash and rewarded video ads, and a banner
// view. No ad network exists here: a load succeeds after a short delay and a show runs the listener callbacks in the
// SDK's order, all posted to the SynchronizationContext current at the call (the player's main loop). The banner
// prints its show and close to the player's output.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace Tencent.GDT
{
    public class AdError
    {
        readonly int code;
        readonly string msg;

        public AdError(int code, string msg) { this.code = code; this.msg = msg; }

        public int GetErrorCode() { return code; }
        public string GetErrorMsg() { return msg; }
    }

    public interface ISplashAdListener
    {
        void OnAdLoaded();
        void OnError(AdError error);
        void OnAdExposured();
        void OnAdClicked();
        void OnAdShown();
        void OnAdClosed();
        void OnAdTick(long leftTime);
    }

    public interface IRewardVideoAdListener
    {
        void OnAdLoaded();
        void OnVideoCached();
        void OnAdShown();
        void OnAdExposured();
        void OnRewarded();
        void OnAdClicked();
        void OnVideoCompleted();
        void OnAdClosed();
        void OnError(AdError error);
    }

    /// <summary>Timing of the stand-in ad service (milliseconds), and a way to make the next loads fail.</summary>
    public static class GdtAdService
    {
        public static int LoadDelayMs = 150;
        public static int SplashShowMs = 1000;   // splash countdown before it is dismissed
        public static int SplashTickMs = 250;
        public static int VideoMs = 250;         // rewarded video length
        /// <summary>When set, loads fail with this error (no fill, network ...).</summary>
        public static AdError LoadError;

        /// <summary>Runs action after ms on the context that was current at the call (thread pool if none).</summary>
        internal static void Later(int ms, Action action)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            Timer timer = null;
            timer = new Timer(_ =>
            {
                timer.Dispose();
                if (context != null) context.Post(__ => action(), null);
                else action();
            }, null, Timeout.Infinite, Timeout.Infinite);
            timer.Change(Math.Max(0, ms), Timeout.Infinite);
        }

        /// <summary>Runs the steps one after another, each after its delay from the previous one.</summary>
        internal static void Sequence(IList<KeyValuePair<int, Action>> steps, int index = 0)
        {
            if (index >= steps.Count) return;
            Later(steps[index].Key, () =>
            {
                steps[index].Value();
                Sequence(steps, index + 1);
            });
        }
    }

    public class SplashAd
    {
        readonly string posId;
        ISplashAdListener listener;
        int fetchDelay = 3000;
        bool loaded, shown;

        public SplashAd(string posId) { this.posId = posId; }

        public void SetListener(ISplashAdListener listener) { this.listener = listener; }

        /// <summary>Longest wait for the ad (ms); a load slower than this times out.</summary>
        public void SetFetchDelay(int delay) { fetchDelay = delay; }

        public void SetSkipView(AndroidJavaObject skipView) { }

        public void LoadAd()
        {
            int delay = GdtAdService.LoadDelayMs;
            GdtAdService.Later(delay, () =>
            {
                if (listener == null) return;
                if (GdtAdService.LoadError != null) listener.OnError(GdtAdService.LoadError);
                else if (string.IsNullOrEmpty(posId)) listener.OnError(new AdError(4001, "广告位ID为空"));
                else if (fetchDelay > 0 && delay > fetchDelay) listener.OnError(new AdError(4011, "开屏广告拉取超时"));
                else { loaded = true; listener.OnAdLoaded(); }
            });
        }

        /// <summary>Present and exposure, a countdown of ticks, then dismissed (OnAdClosed).</summary>
        public void Show(AndroidJavaObject container)
        {
            if (listener == null) return;
            if (!loaded || shown)
            {
                GdtAdService.Later(0, () => listener.OnError(new AdError(4014, shown ? "广告已经展示过" : "请加载广告后再进行展示")));
                return;
            }
            shown = true;
            List<KeyValuePair<int, Action>> steps = new List<KeyValuePair<int, Action>>();
            steps.Add(new KeyValuePair<int, Action>(0, () => { listener.OnAdShown(); listener.OnAdExposured(); }));
            int tick = Math.Max(1, GdtAdService.SplashTickMs);
            for (int left = GdtAdService.SplashShowMs; left > 0; left -= tick)
            {
                long leftTime = left;
                steps.Add(new KeyValuePair<int, Action>(steps.Count == 1 ? 0 : tick, () => listener.OnAdTick(leftTime)));
            }
            steps.Add(new KeyValuePair<int, Action>(tick, () => listener.OnAdClosed()));
            GdtAdService.Sequence(steps);
        }
    }

    public class RewardVideoAd
    {
        readonly string posId;
        IRewardVideoAdListener listener;
        bool loaded, shown, muted;

        internal bool Muted { get { return muted; } }

        public RewardVideoAd(string posId) { this.posId = posId; }

        public void SetListener(IRewardVideoAdListener listener) { this.listener = listener; }

        public void SetVideoMuted(bool muted) { this.muted = muted; }

        /// <summary>OnAdLoaded, then OnVideoCached.</summary>
        public void LoadAd()
        {
            GdtAdService.Later(GdtAdService.LoadDelayMs, () =>
            {
                if (listener == null) return;
                if (GdtAdService.LoadError != null) { listener.OnError(GdtAdService.LoadError); return; }
                if (string.IsNullOrEmpty(posId)) { listener.OnError(new AdError(4001, "广告位ID为空")); return; }
                loaded = true;
                listener.OnAdLoaded();
                listener.OnVideoCached();
            });
        }

        /// <summary>Shown and exposed; after the video: reward, video complete; then the user closes it.</summary>
        public void ShowAD()
        {
            if (listener == null) return;
            if (!loaded || shown)
            {
                GdtAdService.Later(0, () => listener.OnError(new AdError(4014, shown ? "广告已经展示过" : "请加载广告后再进行展示")));
                return;
            }
            shown = true;
            GdtAdService.Sequence(new List<KeyValuePair<int, Action>>
            {
                new KeyValuePair<int, Action>(0, () => { listener.OnAdShown(); listener.OnAdExposured(); }),
                new KeyValuePair<int, Action>(GdtAdService.VideoMs, () => { listener.OnRewarded(); listener.OnVideoCompleted(); }),
                new KeyValuePair<int, Action>(100, () => listener.OnAdClosed()),
            });
        }
    }

    /// <summary>A banner view: shown once loaded, until closed.</summary>
    public class BannerView
    {
        readonly string posId;
        bool shown, closed;

        public BannerView(string posId) { this.posId = posId; }

        public void LoadAndShow()
        {
            GdtAdService.Later(GdtAdService.LoadDelayMs, () =>
            {
                if (closed) return;
                shown = true;
                Debug.Write("GDT", "show banner " + posId);
            });
        }

        public void Close()
        {
            closed = true;
            if (shown) Debug.Write("GDT", "close banner " + posId);
        }
    }
}
