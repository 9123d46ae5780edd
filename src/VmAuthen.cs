using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

/// <summary>
/// View-model for the real-name page shown before a withdrawal.
/// </summary>
public class VmAuthen : VmBase 
{
    public VmString TxtRealName = new VmString();
    public VmBtn BtnApply = new VmBtn();
    public VmAuthen()
    {
        // Stores the name before calling Withdraw, so the withdrawal step sees the confirmed real
        // name; the page is popped afterwards.
        BtnApply.DelOnBtn = () => {
            MonoSingleton<ModelUser>.Instance.UserRealname = TxtRealName.Value;
            VmCenter.GetVm<VmWallet>().Withdraw(BtnApply);
            Navigation.Pop();
        };
    }
}
