/*
 * View models for a repeating coin-timer progress value, milk and coin text formatting, and the
 * announcement dialog.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Newtonsoft.Json;
using QF.Redux;
using QFramework;
using QFramework.Example;
using Spine.Unity;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// 奶牛币的倒计时
/// </summary>
public class VmCoinCircle : VmBase
{
    public VmDouble mPercent = new VmDouble();

    IDisposable IdpCircle;
    /// <summary>
    /// The 0.1 s main-thread interval is created only once, so later calls, even with another max,
    /// change nothing. Each tick adds the elapsed ms divided by max × 1000 and wraps at 1. With max
    /// = 5, one 100 ms tick adds 0.02, so 50 ticks make one cycle.
    /// </summary>
    public void SetFinishSec(float max)
    {
        var diff = 1.0f / max / 1000f;
        if (IdpCircle.IsNull())
        {
            mPercent.Value = 0f;
            var time = Observable.TimeInterval(Observable.Interval(TimeSpan.FromSeconds(0.1f), Scheduler.MainThread));
            IdpCircle = time.Subscribe((entity) =>
            {
                mPercent.Value += entity.Interval.TotalMilliseconds * diff;
                mPercent.Value %= 1;
            });
        }
    }

}

public class VmMilk : VmBase
{
    public long Value { set { Txt.Value = string.Format("{0}L", value); } }
    public VmString Txt = new VmString();
}

public class VmCoin : VmBase
{
    public long Value { set { Txt.Value = string.Format("{0}", value); } }
    public VmString Txt = new VmString();
}

public class VmUiMng : QFramework.Singleton<VmUiMng>
{

}



/// <summary>
/// 公告
/// </summary>
public class VmAnnounce : VmBase
{
    public VmBtn BtnClose = new VmBtn();
    public VmBool TogNotiify = new VmBool();

    public VmString TxtNotice = new VmString();

    private string notifyId = "";
    private CallBack callBack;

    public VmAnnounce()
    {
        BtnClose.DelOnBtn = () =>
        {
            // With the toggle on, closing reports this notice as read and marks the first cached
            // notice as read locally. The panel is then closed and the stored callback, if any, is
            // run.
            if (TogNotiify.Value)
            {
                ModelUser.Instance.AsyncNoticeRead(notifyId);
                DataMng.Instance.mInfoNoticeList.data.list[0].is_read = 1;
            }
            UIKit.ClosePanel<UiAnnounce>();
            callBack?.Invoke();
        };
    }
    public void UpdateVm(ItemNotice itemNotice, CallBack callBack)
    {
        // A null notice leaves the previous text and id in place, but still replaces the callback.
        if (itemNotice != null)
        {
            TxtNotice.Value = itemNotice.title + "\n" + itemNotice.content;
            notifyId = itemNotice.id;
        }

        this.callBack = callBack;
    }
}
