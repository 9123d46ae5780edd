using System;
using System.Threading.Tasks;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// The scene's launcher: shows the loading screen and the splash ad, loads the init params, then
/// runs the procedures (PdLogin, PdMain) that EventProcedure switches between.
/// </summary>
public class GameMng : MonoSingleton<GameMng>
{
    private IProcedure mProcedure;

    private void Start()
    {
        TypeEventSystem.Register<EventProcedure>(e => ChangeProcedure(e.Procedure));
        Launch();
    }

    private async void Launch()
    {
        var bar = VmCenter.GetVm<VmLoadingRes>().mBarPrecent;
        UIKit.OpenPanel<UiLoadingRes>(UILevel.Common);
        bar.Value = 0.1f;
        await ShowSplash();
        bar.Value = 0.5f;
        await LoadInitParams();
        bar.Value = 1f;
        UIKit.ClosePanel<UiLoadingRes>();
        ChangeProcedure(typeof(PdLogin));
    }

    /// <summary>
    /// Shows the splash ad and waits until it ends (closed or failed).
    /// </summary>
    private Task ShowSplash()
    {
        var end = new TaskCompletionSource<bool>();
        var splash = new Gdt_Ads_OnOpen { DelOnEnd = () => end.TrySetResult(true) };
        splash.ShowSplashAd();
        return end.Task;
    }

    /// <summary>
    /// Loads the init params into DataMng; the login screen and the farm read them.
    /// </summary>
    public async Task LoadInitParams()
    {
        DataMng.Instance.mInfoInitParams = await WebUtil.Instance.RequestPost<InfoInitParams>("index/init_params", "");
    }

    private void ChangeProcedure(Type type)
    {
        if (mProcedure != null) mProcedure.Leave();
        mProcedure = (IProcedure)Activator.CreateInstance(type);
        mProcedure.Enter();
    }

    /// <summary>
    /// Shares the poster at imageUrl to a WeChat chat (scene 0), moments (1) or saves it (2), then
    /// enables the button again.
    /// </summary>
    public void WxShareImg(VmBtn btn, int scene, string imageUrl)
    {
        BridgeAndroid.Instance.WxShareImg(scene, imageUrl);
        btn.SetEnable(true);
    }
}
