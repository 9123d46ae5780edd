using System;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// Login procedure: a saved user with a token goes straight to the farm, otherwise the login
/// screen shows. A WeChat auth code arriving meanwhile is sent to the server as a WeChat login.
/// </summary>
public class PdLogin : IProcedure
{
    private IDisposable mWechatLogin;

    public void Enter()
    {
        // Panels left from the farm (after a logout) and its page stack go first.
        UIKit.CloseAllPanel();
        Navigation.Clear();

        var user = CL.DataBase.Load<ItemUserInfo>();
        if (!string.IsNullOrEmpty(user.user_token))
        {
            WebUtil.user_token = user.user_token;
            MonoSingleton<DataMng>.Instance.mUserInfo = user;
            TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdMain) });
            return;
        }

        mWechatLogin = TypeEventSystem.Register<EventWechatLogin>(e =>
        {
            // client_type 0 as the other logins send.
            WebCenter.ReqWechatRegister(e.code, 0, SystemInfo.deviceModel, SystemInfo.operatingSystem);
        });
        UiCenter.Instance.ShowUiLogin();
    }

    public void Leave()
    {
        if (mWechatLogin != null) mWechatLogin.Dispose();
        mWechatLogin = null;
        UIKit.ClosePanel<UiLogin>();
    }
}
