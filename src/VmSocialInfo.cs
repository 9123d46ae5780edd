/*
 * View model for the social info editor. UpdateVm loads both accounts from ModelUser.SocialInfo
 * into the editable texts. Apply refuses when both are empty and otherwise passes them to
 * AsyncSetSocialInfo. Each clear button empties its own field.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using QFramework;
using QFramework.Example;

public class VmSocialInfo : VmBase 
{
    public VmString TxtWx = new VmString();
    public VmString TxtQQ = new VmString();
    public VmBool hasWx = new VmBool();
    public VmBool hasQq = new VmBool();
    public VmBtn BtnApply = new VmBtn();
    public VmBtn BtnClearQQ = new VmBtn();
    public VmBtn BtnClearWx = new VmBtn();
    public VmSocialInfo()
    {
        BtnApply.DelOnBtn = () => {
            // Saving is refused only when both fields are empty; one filled field, such as TxtWx
            // alone, is enough.
            if (TxtWx.Value.IsNullOrEmpty() && TxtQQ.Value.IsNullOrEmpty())
            {
                Singleton<UiCenter>.Instance.ShowToast("社交信息不能保存为空");
                BtnApply.Interactable.Value = true;
                return;
            }
            // The button is not reset here; it goes with the values to AsyncSetSocialInfo.
            MonoSingleton<ModelUser>.Instance.AsyncSetSocialInfo(BtnApply, TxtWx.Value, TxtQQ.Value);
        };
        // Each clear button shows while its field holds text, following edits and UpdateVm.
        hasWx.Value = TxtWx.Value.IsNotNullAndEmpty();
        hasQq.Value = TxtQQ.Value.IsNotNullAndEmpty();
        TxtWx.PropertyChanged += (s, e) => hasWx.Value = TxtWx.Value.IsNotNullAndEmpty();
        TxtQQ.PropertyChanged += (s, e) => hasQq.Value = TxtQQ.Value.IsNotNullAndEmpty();
        BtnClearWx.DelOnBtn = () => {
            TxtWx.Value = "";
            BtnClearWx.Interactable.Value = true;
        };
        BtnClearQQ.DelOnBtn = () => {
            TxtQQ.Value = "";
            BtnClearQQ.Interactable.Value = true;
        };
    }

    public void UpdateVm()
    {
        TxtWx.Value =  MonoSingleton<ModelUser>.Instance.SocialInfo.wx_account;
        TxtQQ.Value =  MonoSingleton<ModelUser>.Instance.SocialInfo.qq_account;
    }
}
