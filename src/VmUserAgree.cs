/*
 * Drives the user-agreement panel. Two buttons open the service and privacy pages in UiWebPage,
 * dismiss and close both hide the panel and reactivate the login button, and agree marks
 * VmLogin.UserAgree before hiding the panel and running the optional callBack.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmUserAgree : VmBase
{
    public CallBack callBack;
    
    public VmBtn BtnService = new VmBtn();
    public VmBtn BtnPrivacy = new VmBtn();
    public VmBtn BtnDisAgree = new VmBtn();
    public VmBtn BtnAgree = new VmBtn();
    public VmBtn BtnClose = new VmBtn();

    UiWebPageData dataService = new UiWebPageData { urlOrHtml = 0, title = "服务协议", strUrl = "https://app.dairyfarm.example/index/index/text?sign=service_agree" };
    UiWebPageData dataPrivacy = new UiWebPageData { urlOrHtml = 0, title = "隐私保护", strUrl = "https://app.dairyfarm.example/index/index/text?sign=privacy" };

    public VmUserAgree()
    {
        BtnService.DelOnBtn = delegate
        {
            Debug.Log("BtnService Click");
            Navigation.Push<UiWebPage>(dataService);
            // Made interactable again right after the page is pushed, so the link stays clickable.
            BtnService.Interactable.Value = true;
        };
        BtnPrivacy.DelOnBtn = delegate
        {
            Debug.Log("BtnPrivacy Click");
            Navigation.Push<UiWebPage>(dataPrivacy);
            BtnPrivacy.Interactable.Value = true;
        };
        BtnDisAgree.DelOnBtn = delegate {
            UIKit.HidePanel<UiUserAgree>();
            VmCenter.GetVm<VmLogin>().ReActiveBtn();
        };
        BtnClose.DelOnBtn = delegate {
            UIKit.HidePanel<UiUserAgree>();
            VmCenter.GetVm<VmLogin>().ReActiveBtn();
        };
        BtnAgree.DelOnBtn = delegate
        {
            VmCenter.GetVm<VmLogin>().UserAgree.Value = true;
            UIKit.HidePanel<UiUserAgree>();
            // callBack may be null, in which case agreeing only records the choice and hides the
            // panel.
            if (callBack != null)
            {
                callBack();
            }
        };
    }
}
