/*
 * View model for the main game screen. It holds text values and button models that the screen
 * binds to. The constructor gives each button a DelOnBtn handler that opens a dialog or pushes a
 * page. Handlers that finish at once call SetEnable on their own button, while the rest pass the
 * button to the method they call. UpdateVm derives the cow's state label and its production
 * countdown from an ItemDairy.
 */
using UnityEngine;
using QFramework.Example;
using QFramework;

public class VmGameMain : VmBase
{
    public VmString Grass = new VmString();
    public VmString Energy = new VmString();
    public VmString TimeDoubleSpeed = new VmString();
    public VmString MilkTribute = new VmString();
    public VmString TxtState = new VmString();
    public VmString TxtCount = new VmString();

    public VmBtn BtnAddDoubleTime = new VmBtn();
    public VmBtn BtnBonus = new VmBtn();
    public VmBtn BtnTribute = new VmBtn();
    public VmBtn BtnMine = new VmBtn();
    public VmBtn BtnCollect = new VmBtn();
    public VmBtn BtnGrassland = new VmBtn();
    public VmBtn BtnGetGrass = new VmBtn();
    public VmBtn BtnRoll = new VmBtn();
    public VmBtn BtnGuide = new VmBtn();
    public VmBtn BtnSuperFeed = new VmBtn();
    public VmBtn BtnCowTips = new VmBtn();
    public VmBtn BtnTipsCollect = new VmBtn();
    public VmBtn BtnLuckBox = new VmBtn();

    public VmGameMain()
    {
        BtnAddDoubleTime.DelOnBtn = () =>
        {
            /** 增加双倍时间 */
            Singleton<UiCenter>.Instance.ShowDlgAddDoubleTime();
            BtnAddDoubleTime.SetEnable();
        };

        BtnBonus.DelOnBtn = ()=> 
        {
            MonoSingleton<ModelUser>.Instance.AsyncBonus(BtnBonus);
        };

        BtnTribute.DelOnBtn = () =>
        {
            Navigation.Push<UiProfit>(null);
            // The profit page is pushed first and the request runs afterward; the button goes to
            // WebCenter instead of being re-enabled here.
            WebCenter.ReqProfit(BtnTribute);
        };

        BtnMine.DelOnBtn = () =>
        {
            Debug.Log("BtnMine");
            Navigation.Push<UiMine>(null);
            BtnMine.SetEnable();
        };

        BtnCollect.DelOnBtn = () =>
        {
            UiCenter.ShowIndexTribute(BtnCollect);
        };

        BtnGrassland.DelOnBtn = () =>
        {
            Navigation.Push<UiGrassland>(null);
            // Requests grassland task data with a fixed argument of 2 and passes the button along.
            WebCenter.ReqGrasslandTask(BtnGrassland, 2);
        };

        BtnGetGrass.DelOnBtn = () =>
        {
            Debug.Log("BtnGetGrass");
            Singleton<UiCenter>.Instance.ShowGetGrass(BtnGetGrass);
        };

        BtnRoll.DelOnBtn = () =>
        {
            Debug.Log("BtnRoll");
            Singleton<UiCenter>.Instance.ShowLuckDraw();
            BtnRoll.SetEnable();
        };

        BtnGuide.DelOnBtn = () =>
        {
            Navigation.Push<UiRank>(null);
            BtnGuide.SetEnable();
        };

        BtnSuperFeed.DelOnBtn = () =>
        {
            Singleton<UiCenter>.Instance.ShowSuperFeedInfo(BtnSuperFeed);
        };

        BtnCowTips.DelOnBtn = () =>
        {
            BlackBg.Push<UiTipsCowState>(null);
            // Builds the tip from the server's active_power threshold: at or above it the cow
            // counts as active, below it as inactive.
            VmCenter.GetVm<VmTipsCowState>().TxtTips.Value = $"当奶牛体力<color=#FF9100>≥{MonoSingleton<DataMng>.Instance.mInfoInitParams.data.active_power}%</color>为活跃状态\n"
            + $"当奶牛体力<color=#FF9100><{MonoSingleton<DataMng>.Instance.mInfoInitParams.data.active_power}%</color>为非活跃状态";
            BtnCowTips.SetEnable();
        };

        BtnLuckBox.DelOnBtn = () =>
        {
            Singleton<UiCenter>.Instance.ShowLuckBox(BtnLuckBox);
        };
    }


    public void UpdateVm(ItemDairy data)
    {
        // The remaining time is measured from the stored sync time, not the current clock, so the
        // result only changes when TimeSync is updated.
        long leftTime = data.end_time - data.TimeSync;
        // Fewer than 5 × 60 units left marks the cow inactive. For example, end_time 1000 and
        // TimeSync 800 leave 200, so the label reads inactive but the countdown still shows.
        if (leftTime < 5 * 60)
        {
            TxtState.Value = "奶牛状态：不活跃";
        }
        else
        {
            TxtState.Value = "奶牛状态：活跃";
        }

        // Zero or negative time left shows a zeroed clock. A positive value shows a countdown that
        // GetSpanTimeByEnd computes from end_time alone.
        if (leftTime > 0)
        {
            TxtCount.Value = "产奶时间:" + CLMath.GetSpanTimeByEnd(data.end_time);
        }
        else
        {
            TxtCount.Value = "产奶时间:00:00:00";
        }
    }
}
