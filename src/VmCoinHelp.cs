/*
 * View model for a coin help panel. Its close and confirm buttons both hide UiCoinHelp and then
 * set their own Interactable back to true, so each can be pressed again when the panel is next
 * shown.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmCoinHelp : VmBase 
{
    public VmBtn BtnClose = new VmBtn();
    public VmBtn BtnConfirm = new VmBtn();

    public VmCoinHelp()
    {
        BtnClose.DelOnBtn = () => {
            UIKit.HidePanel<UiCoinHelp>();
            BtnClose.Interactable.Value = true;
        };
        BtnConfirm.DelOnBtn = () => {
            UIKit.HidePanel<UiCoinHelp>();
            BtnConfirm.Interactable.Value = true;
        };
    }
}
