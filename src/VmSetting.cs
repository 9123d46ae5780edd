/*
 * View model for the settings screen. The avatar, name and version are copied from ModelUser and
 * DataMng once, at construction. The update button compares the local version with the server's.
 * Logout clears the stored user data, tears down panels, view models and DataMng, and sends a
 * procedure event that returns to the login flow.
 */
using UnityEngine;
using QFramework.Example;
using QFramework;
using UnityEngine.UI;

public class VmSetting : VmBase
{
    public VmBtn BtnHead = new VmBtn();
    public VmBtn BtnName = new VmBtn();
    public VmBtn BtnSocial = new VmBtn();
    public VmBtn BtnService = new VmBtn();
    public VmBtn BtnPrivacy = new VmBtn();
    public VmBtn BtnUpdate = new VmBtn();
    public VmBtn BtnLogout = new VmBtn();

    public VmString SpriteIcon = new VmString();
    public VmString TxtName = new VmString();
    public VmString TxtVersion = new VmString();
    /** 用户协议  */
    UiWebPageData dataService = new UiWebPageData { urlOrHtml = 0, title = "服务协议", strUrl = "https://app.farmservice.example/index/index/text?sign=service_agree"};
    /** 隐私协议  */
    UiWebPageData dataPrivacy = new UiWebPageData { urlOrHtml =0, title = "隐私保护", strUrl = "https://app.farmservice.example/index/index/text?sign=privacy" };
    public VmSetting()
    {
        SpriteIcon.Value = MonoSingleton<ModelUser>.Instance.UserHeadImg;
        TxtName.Value = MonoSingleton<ModelUser>.Instance.UserName;
        TxtVersion.Value = MonoSingleton<DataMng>.Instance.mNowVersion;
        BtnHead.DelOnBtn = () =>
        {
            Debug.Log("BtnHead Click");
            BtnHead.Interactable.Value = true;
        };
        BtnName.DelOnBtn = () =>
        {
            Debug.Log("BtnName Click");
            BtnName.Interactable.Value = true;
        };
        BtnSocial.DelOnBtn = () =>
        {
            Debug.Log("BtnSocial Click");
            Navigation.Push<UiSocialMng>(null);
            BtnSocial.Interactable.Value = true;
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
        BtnUpdate.DelOnBtn = () =>
        {
            Debug.Log("BtnUpdate Click");
            // A positive result from CompareVersion opens the update panel; zero or negative shows
            // the up-to-date toast.
            int verCode = CLMath.CompareVersion(MonoSingleton<DataMng>.Instance.mNowVersion, MonoSingleton<DataMng>.Instance.mInfoInitParams.data._version);
            if(verCode <= 0)/** 当前为最新版本 */
            {
                Singleton<UiCenter>.Instance.ShowToast("当前为最新版本");
            }
            else if(verCode > 0)/** 有最新版本  */
            {
                /** 打开更新界面 */
                UIKit.OpenPanel<UiUpdate>();
            }
            BtnUpdate.Interactable.Value = true;
        };
        BtnLogout.DelOnBtn = () =>
        {
            Debug.Log("BtnLogout Click");
            /** 用户退出-清空用户信息 */
            CL.DataBase.Save(new ItemUserInfo());
            WebUtil.user_token = "";
            MonoSingleton<ModelUser>.Instance.UserId = "";
            UIKit.CloseAllPanel();
            VmCenter.Clean();
            // Unity's Object.Destroy takes effect at the end of the frame, so DataMng still exists
            // for the remaining steps of this handler.
            Object.Destroy(MonoSingleton<DataMng>.Instance);
            Navigation.Clear();
            TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdLogin) });
            // Runs after VmCenter.Clean and marks the agreement as accepted, so a later login from
            // VmLogin skips the agreement dialog.
            VmCenter.GetVm<VmLogin>().UserAgree.Value = true;
            BtnLogout.Interactable.Value = true;
        };
    }
}
