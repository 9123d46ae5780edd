/*
 * View model for the explore panel. Close hides UiExlpore, and the explore and ad buttons write a
 * log line. Each handler then resets its own Interactable to true.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmExplore : VmBase 
{
    public VmString TxtExploreBtn = new VmString();
    public VmString TxtExploreNum = new VmString();
    public VmString TxtAdsExploreBtn = new VmString();
    public VmString TxtRemainNum = new VmString();
    public VmBtn BtnClose = new VmBtn();
    public VmBtn BtnExplore = new VmBtn();
    public VmBtn BtnAds = new VmBtn();

    public VmExplore()
    {
        BtnClose.DelOnBtn = () => {
            UIKit.HidePanel<UiExlpore>();
            BtnClose.Interactable.Value = true;
        };
        BtnExplore.DelOnBtn = () => {
            Debug.Log("探索");
            BtnExplore.Interactable.Value = true;
        };
        BtnAds.DelOnBtn = () => {
            Debug.Log("立即探索");
            BtnAds.Interactable.Value = true;
        };
    }

    /// <summary>
    /// Logs the three counts at error level, then fills the labels. free_num becomes the
    /// denominator of the button text, watch_num goes into the remaining-chances line, and
    /// space_time is shown as is. For example, free_num 5 and watch_num 3 give "探索(1/5)" and
    /// "(今天还剩3 次机会）".
    /// </summary>
    public void UpdateVm(ExploreData data)
    {
        Debug.LogError("看广告剩余次数" + data.watch_num);
        Debug.LogError("探索次数" + data.free_num);
        Debug.LogError(data.space_time + "次数+1");
        TxtExploreBtn.Value = "探索(" + 1 + "/" + data.free_num + ")";
        TxtRemainNum.Value = "(今天还剩" + data.watch_num + " 次机会）";
        TxtExploreNum.Value = "" + data.space_time;
    }


}
