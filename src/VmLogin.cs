/*
 * View model for the login screen. On construction it reads the server's is_mobile_login flag to
 * decide whether other login options show. Every login button runs its action through CheckAgree,
 * so the action waits until the user has accepted the agreement. The service and privacy buttons
 * open fixed agreement pages directly.
 */
using UnityEngine;
using QFramework.Example;
using QFramework;
using UnityEngine.UI;

public class VmLogin : VmBase
{
    public VmBtn BtnLogin = new VmBtn();
    public VmBtn BtnPhone = new VmBtn();
    public VmBtn BtnTourist = new VmBtn();
    public VmBtn BtnAndroidPhone = new VmBtn();

    public VmBtn BtnService = new VmBtn();
    public VmBtn BtnPrivacy = new VmBtn();

    public VmBool AndShow = new VmBool();
    public VmBool IosShow = new VmBool();
    public VmBool UserAgree = new VmBool();
    private int isCensor = -1;
    /** 用户协议  */
    UiWebPageData dataService = new UiWebPageData { urlOrHtml = 0, title = "服务协议", strUrl = "https://app.farmservice.example/index/index/text?sign=service_agree" };
    /** 隐私协议  */
    UiWebPageData dataPrivacy = new UiWebPageData { urlOrHtml = 0, title = "隐私保护", strUrl = "https://app.farmservice.example/index/index/text?sign=privacy" };


    public VmString TxtCode = new VmString();

    public VmLogin()
    {
        isCensor = MonoSingleton<DataMng>.Instance.mInfoInitParams.data.is_mobile_login;
        /** 是否显示其他登陆方式  */
        AndShow.Value = isCensor == 1 ? true : false;
        IosShow.Value = false;
        /** 是否同意用户协议  */
        UserAgree.Value = false;

        /** APP一键登陆 */
        BtnLogin.DelOnBtn = () =>
        {
            CheckAgree(new CallBack(() =>
            {
                MonoSingleton<BridgeAndroid>.Instance.WeChatLogon("");
                // Interactable is restored only inside the callback, so while the agreement dialog
                // is pending this button stays as it is until the callback runs or ReActiveBtn is
                // called.
                BtnLogin.Interactable.Value = true;
            }));
        };
        /** 手机号登陆 */
        BtnPhone.DelOnBtn = () =>
        {
            CheckAgree(new CallBack(() =>
            {
                Navigation.Push<UiLoginPhone>(null);
                BtnPhone.Interactable.Value = true;
            }));
        };
        /** 安卓手机号一键登陆 */
        BtnAndroidPhone.DelOnBtn = () =>
        {
            CheckAgree(new CallBack(() =>
            {
                Navigation.Push<UiLoginPhone>(null);
                BtnAndroidPhone.Interactable.Value = true;
            }));
        };
        /** 游客登陆 */
        BtnTourist.DelOnBtn = () =>
        {
            CheckAgree(new CallBack(() =>
            {
                // Tourist login registers with a freshly generated 28-character random string as
                // the account key.
                WebCenter.ReqAppleRegister(CLMath.GetRandomString(28,true,true,true,false,""),"");
                BtnTourist.Interactable.Value = true;
            }));
        };
        BtnService.DelOnBtn = () =>
        {
            Debug.Log("BtnService Click");
            Navigation.Push<UiWebPage>(dataService);
            BtnService.Interactable.Value = true;
        };
        BtnPrivacy.DelOnBtn = () =>
        {
            Debug.Log("BtnPrivacy Click");
            Navigation.Push<UiWebPage>(dataPrivacy);
            BtnPrivacy.Interactable.Value = true;
        };
    }
    /// <summary>
    /// Without agreement, the callback is handed to VmUserAgree to run later, after UiUserAgree has
    /// been opened. With agreement, it runs at once; a null callback is simply skipped.
    /// </summary>
    public void CheckAgree(CallBack callBack)
    {
        if (!UserAgree.Value)
        {
            UIKit.OpenPanel<UiUserAgree>();
            VmCenter.GetVm<VmUserAgree>().callBack = callBack;
        }
        else
        {
            if (callBack != null)
            {
                callBack();
            }
        }
    }

    /// <summary>
    /// Sets all four login buttons back to interactable in one call, for example after a failed or
    /// cancelled login.
    /// </summary>
    public void ReActiveBtn()
    {
        BtnLogin.Interactable.Value = true;
        BtnPhone.Interactable.Value = true;
        BtnTourist.Interactable.Value = true;
        BtnAndroidPhone.Interactable.Value = true;
    }
}
