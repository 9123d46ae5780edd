/*
 * View model for an activity pop-up. The init data's event_kind picks the button label and the
 * BtnInvitePic handler: 2 leads to the update panel, 1 or any unlisted value leads to the invite
 * picture, and 0 sets neither. BtnClick and BtnInvite both run invite, which hides the pop-up and
 * pushes a web page. That page's callbacks swap Up and Down, and on completion the pop-up is
 * reopened.
 */
using UnityEngine;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmInvitePop : VmBase
{
    public VmString SpriteName = new VmString();
    public VmString TxtBtn = new VmString();
    public VmBtn BtnClick = new VmBtn();
    public VmBtn BtnInvite = new VmBtn();
    public VmBtn BtnClose = new VmBtn();
    public VmBtn BtnInvitePic = new VmBtn();
    public VmBool Up = new VmBool();
    public VmBool Down = new VmBool();

    public VmInvitePop() 
    {
        switch (MonoSingleton<DataMng>.Instance.mInfoInitParams.data.event_kind)
        {
            case 0: // 无活动
                Up.Value = false;
                Down.Value = false;
                break;
            case 1: // 邀请好友
            default:
                TxtBtn.Value = "邀好友，助力赚钱";
                BtnInvitePic.DelOnBtn = OpenInvitePic;
                break;
            case 2: // 跳转应用市场
                TxtBtn.Value = "新版本，收益更高";
                BtnInvitePic.DelOnBtn = OpenUiUpdate;
                break;
        }
        // Up starts true and Down is its inverse, so from here on the two flags differ; UpdateVm
        // swaps them and keeps that difference.
        Up.Value = true;
        Down.Value = !Up.Value;
        SpriteName.Value = MonoSingleton<DataMng>.Instance.mInfoInitParams.data.activity_img;
        BtnClick.DelOnBtn = invite;
        BtnInvite.DelOnBtn = invite;
        BtnClose.DelOnBtn = () => UIKit.ClosePanel<UiInvitePop>();
    }

    private void OpenInvitePic()
    {
        UIKit.GetPanel<UiWebPage>().HideWebPage();
        Singleton<UiCenter>.Instance.ShowInviteFriend(BtnInvitePic);
    }

    private void OpenUiUpdate()
    {
        Navigation.Pop();
        UIKit.OpenPanel<UiUpdate>();
    }

    private void invite()
    {
        UIKit.HidePanel<UiInvitePop>();
        Navigation.Push<UiWebPage>(new UiWebPageData()
        {
            urlOrHtml = 0,
            title = "限时活动",
            strUrl = "https://app.evvilor.example/index/index/text?sign=timelimit_invite",
            callBack = () =>
            {
                UpdateVm();
            },
            top = 0.08f,
            buttom = 0.82f,
            complete = () =>
            {
                UpdateVm();
                UIKit.OpenPanel<UiInvitePop>();
            }
        });
    }

    public void UpdateVm()
    {
        // Both values are read before either is written, because writing Up first would leave both
        // flags equal.
        var down = Down.Value;
        var up = Up.Value;
        Up.Value = down;
        Down.Value = up;
    }

}
