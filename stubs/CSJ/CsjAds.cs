// Stand-in for the Pangle / CSJ (穿山甲) ad SDK: no network; an ad loads, shows, rewards and closes,
// each callback posted to the caller's SynchronizationContext so it arrives on a later frame, as the
// SDK's callbacks reach Unity's main thread.
using System;
using System.Collections.Generic;
using System.Threading;

namespace CSJ
{
    /// <summary>Listener of a reward video.</summary>
    public interface IRewardAdListener
    {
        void OnAdShow();
        void OnRewardVerify(bool rewardVerify);
        void OnAdClose();
        void OnError(int code, string message);
    }

    /// <summary>SDK entry point: init, and the log of what was loaded and shown (read by tests).</summary>
    public static class AdSdk
    {
        public static bool Inited { get; private set; }
        /// <summary>e.g. "init APPID", "show reward SLOT", "hide banner SLOT".</summary>
        public static readonly List<string> Log = new List<string>();

        static AdSdk()
        {
            // The init lasts as long as the app process; only the log starts afresh.
            UnityEngine.UnityPlayer.OnReset += Log.Clear;
        }

        public static void Init(string appId)
        {
            Inited = true;
            Say("init " + appId);
        }

        /// <summary>Adds an entry to the log and prints it to the player's output.</summary>
        internal static void Say(string entry)
        {
            Log.Add(entry);
            UnityEngine.Debug.Write("CSJ", entry);
        }

        internal static void Post(Action action)
        {
            var context = SynchronizationContext.Current;
            if (context != null) context.Post(_ => action(), null);
            else action();
        }

        /// <summary>Posts the load result: an error without init or slot id, else onLoaded.</summary>
        internal static void Load(string kind, string codeId, Action onLoaded, Action<int, string> onError)
        {
            Say("load " + kind + " " + codeId);
            Post(() =>
            {
                if (!Inited) onError(40000, "sdk not initialized");
                else if (string.IsNullOrEmpty(codeId)) onError(40006, "code id is empty");
                else onLoaded();
            });
        }
    }

    /// <summary>A reward video; one show per load.</summary>
    public class RewardVideoAd
    {
        public readonly string CodeId;
        public bool IsLoaded { get; private set; }

        public RewardVideoAd(string codeId)
        {
            CodeId = codeId;
        }

        public void LoadAd(Action onLoaded, Action<int, string> onError)
        {
            AdSdk.Load("reward", CodeId, () => { IsLoaded = true; onLoaded(); }, onError);
        }

        /// <summary>Shows the video: shown, watched to the end (reward verified), closed, a frame apart.</summary>
        public void ShowAd(IRewardAdListener listener)
        {
            if (!IsLoaded)
            {
                AdSdk.Post(() => listener.OnError(40001, "ad not loaded"));
                return;
            }
            IsLoaded = false;
            AdSdk.Say("show reward " + CodeId);
            AdSdk.Post(() =>
            {
                listener.OnAdShow();
                AdSdk.Post(() =>
                {
                    listener.OnRewardVerify(true);
                    AdSdk.Post(listener.OnAdClose);
                });
            });
        }
    }

    /// <summary>An express (template) banner: loads, renders and stays until hidden.</summary>
    public class ExpressBannerAd
    {
        public readonly string CodeId;
        public bool IsShowing { get; private set; }

        public ExpressBannerAd(string codeId)
        {
            CodeId = codeId;
        }

        public void LoadAndShow(Action onShown, Action<int, string> onError)
        {
            AdSdk.Load("banner", CodeId, () =>
            {
                IsShowing = true;
                AdSdk.Say("show banner " + CodeId);
                onShown();
            }, onError);
        }

        public void Hide()
        {
            if (!IsShowing) return;
            IsShowing = false;
            AdSdk.Say("hide banner " + CodeId);
        }
    }

    /// <summary>An express interstitial: loads, shows, and is closed a frame later.</summary>
    public class ExpressInterstitialAd
    {
        public readonly string CodeId;

        public ExpressInterstitialAd(string codeId)
        {
            CodeId = codeId;
        }

        public void LoadAndShow(Action onShown, Action onClosed, Action<int, string> onError)
        {
            AdSdk.Load("interstitial", CodeId, () =>
            {
                AdSdk.Say("show interstitial " + CodeId);
                onShown();
                AdSdk.Post(onClosed);
            }, onError);
        }
    }
}
