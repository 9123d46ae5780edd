/*
 * Row view model for one speed-up task, filled from a DataItem by SetItem and bound to a row by
 * UiItemTaskSpeed. The Go button branches on the item's unique_type. watch_video shows a toast,
 * while yuwan_sdk calls OpenYuWan on BridgeAndroid with the user ID. Both of those cases then call
 * SetEnable, and other types match no case.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmItemTaskSpeed : VmBase
{
    public VmString Icon = new VmString();
    public VmString TxtName = new VmString();
    public VmString TxtTips = new VmString();
    public VmString TxtVol = new VmString();
    public VmFloat Bar = new VmFloat();
    public VmString TxtBtn = new VmString();
    public VmString TxtPrecent = new VmString();
    public VmBtn BtnGo = new VmBtn();
    public VmFloat MyTimer = new VmFloat();
    public VmBool ShowBar = new VmBool();

    public VmItemTaskSpeed()
    {
        BtnGo.DelOnBtn = () =>
        {
            switch ((mItem as DataItem).unique_type)
            {
                case "watch_video":
                    Singleton<UiCenter>.Instance.ShowToast(("看视频"));
                    BtnGo.SetEnable();
                    break;
                case "yuwan_sdk":
                    MonoSingleton<BridgeAndroid>.Instance.OpenYuWan(MonoSingleton<ModelUser>.Instance.UserId);
                    BtnGo.SetEnable();
                    break;
            }
        };
    }

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        var item = val as DataItem;
        Icon.Value = item.img_url;
        TxtName.Value = item.title;
        TxtTips.Value = item.description;
        // reward_num gets an "L" suffix, so 20 shows as "20L".
        TxtVol.Value = item.reward_num + "L";
        TxtBtn.Value = "去完成";
        // The percent label and the bar fill both come from DataItem's own helper methods.
        TxtPrecent.Value = item.TxtPrecent();
        Bar.Value = item.ImgPrecent();
        ShowBar.Value = true;
        ShowBar.Value = false;
    }
}
