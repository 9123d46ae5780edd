/*
 * View model for the coin panel, holding the reward, current and next texts plus five buttons.
 * Back hides UiCowCoin, Help opens UiCoinHelp over it, and GetReward writes a log line. Each of
 * those three handlers then sets its own button's Interactable back to true, so the button works
 * again on the next press.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmCowCoin : VmBase 
{
    public VmString TxtRewardNum = new VmString();
    public VmString TxtCurrent = new VmString();
    public VmString TxtNext = new VmString();
    public VmBtn BtnGetReward = new VmBtn();
    public VmBtn BtnBack = new VmBtn();
    public VmBtn BtnHelp = new VmBtn();
    public VmBtn BtnCurrent = new VmBtn();
    public VmBtn BtnNext = new VmBtn();

    public VmCowCoin()
    {
        BtnBack.DelOnBtn = () => {
            UIKit.HidePanel<UiCowCoin>();
            BtnBack.Interactable.Value = true;
        };
        BtnHelp.DelOnBtn = () => {
           UIKit.OpenPanel<UiCoinHelp>();
            BtnHelp.Interactable.Value = true;
        };
        BtnGetReward.DelOnBtn = () => {
            Debug.Log("领取奖励");
            BtnGetReward.Interactable.Value = true;
        };
    }
}
