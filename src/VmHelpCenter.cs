/*
 * View model for the help center page. mList holds its entries, and BtnService's handler shows a
 * toast and does nothing else.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmHelpCenter : VmBase 
{
    public VmList mList = new VmList();
    public VmBtn BtnService = new VmBtn();

    public VmHelpCenter()
    {
        BtnService.DelOnBtn = () => {
            Singleton<UiCenter>.Instance.ShowToast("联系人工客服");

        };

    }
}
