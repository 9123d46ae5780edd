/*
 * View model for the social settings. BAgree starts from SocialInfo.is_visible as read at
 * construction. HideSocialMng sends BAgree back through AsyncSetSocialMng, together with the
 * stored accounts, only when it differs from is_visible at that moment.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmSocialMng : VmBase 
{
    public VmBtn BtnSocialSet = new VmBtn();
    public VmBool BAgree = new VmBool();

    public VmSocialMng()
    {
        BAgree.Value = MonoSingleton<ModelUser>.Instance.SocialInfo.is_visible == 1 ? true : false;
        BtnSocialSet.DelOnBtn = () =>
        {
            Debug.Log("社交信息界面.");
            Navigation.Push<UiSocialInfo>(null);
            // The page is pushed first, and then its view model is reloaded from ModelUser.
            VmCenter.GetVm<VmSocialInfo>().UpdateVm();
            BtnSocialSet.Interactable.Value = true;
        };
    }

    public void HideSocialMng()
    {
        if (BAgree.Value != (MonoSingleton<ModelUser>.Instance.SocialInfo.is_visible == 1 ? true : false))
        {
            MonoSingleton<ModelUser>.Instance.AsyncSetSocialMng(MonoSingleton<ModelUser>.Instance.SocialInfo.wx_account,
                MonoSingleton<ModelUser>.Instance.SocialInfo.qq_account, BAgree.Value ? 1 : 0);
        }
    }
}
