/*
 * Holds the values and button handlers behind the personal page, including profile text, the
 * diamond balance, invite strings, a music toggle and buttons that open other screens. The
 * constructor wires every handler and then asks ModelUser for the user's info. Some handlers pass
 * their button to a ModelUser or UiCenter call. The rest, and the branches that use stored data,
 * push a page and make the button interactable again themselves.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Spine.TimeLine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using QFramework.Example;
using UnityEngine;

namespace QFramework.Example
{
    //备注-UiMine我的
    public class VmMine : VmBase
    {
        public VmString TxtName = new VmString();//姓名
        public VmString TxtID = new VmString();//ID
        public VmString SpriteIcon = new VmString();//图标
        public VmString TxtMineMoney = new VmString();//我的钻石金额
        public VmString TxtInviteCode = new VmString();//邀请码
        public VmString TxtInviterName = new VmString();//邀请人
        public VmTog TogMusic = new VmTog(0);//音乐开关
        public VmBtn BtnInvite = new VmBtn();//邀请
        public VmBtn BtnMessage = new VmBtn();//我的消息
        public VmBtn BtnWallet = new VmBtn();//我的钱包
        public VmBtn BtnInviteCode = new VmBtn();//邀请码
        public VmBtn BtnInviteMan = new VmBtn();//邀请成员
        public VmBtn BtnAuthentication = new VmBtn();//实名认证
        public VmBtn BtnHelp = new VmBtn();//帮助
        public VmBtn BtnIntroduce = new VmBtn();//玩法简介
        public VmBtn BtnSetting = new VmBtn();//设置
        /// <summary>
        /// Both strings are passed unchanged to the invite info page when the invite code button is
        /// pressed.
        /// </summary>
        public VmString TxtTitle = new VmString();//邀请好友获得xx秒钻石文字(分两行)
        public VmString TxtDetail = new VmString();//邀请好友获得xx秒钻石文字(分两行)

        public VmMine()
        {
            // Turning the toggle on stores 1 in the shared music config's bgm field and turning it
            // off stores 0, then the whole MusicConfig is saved straight away.
            TogMusic.DelOnTog = (IsOn) => { DataMng.Instance.mMusicConfig.bgm = IsOn ? 1 : 0; CL.DataBase.Save<MusicConfig>(DataMng.Instance.mMusicConfig); };
            BtnInvite.DelOnBtn = () =>
            {
                Debug.Log("邀请好友一起来养牛");
                UiCenter.Instance.ShowInviteFriend(BtnInvite);
            };
            BtnMessage.DelOnBtn = () =>
            {
                Debug.Log("我的消息");
                // When the stored notice list's code is 0, the list is requested through
                // ModelUser, which receives the button. Any other code pushes the message box,
                // fills its list from the stored data.list and re-enables the button here.
                if (DataMng.Instance.mInfoNoticeList.code == 0)
                {
                    ModelUser.Instance.AsyncNoticeList(BtnMessage);
                }
                else
                {
                    Navigation.Push<UiMsgBox>();
                    VmCenter.GetVm<VmMsgBox>().mList.SetListItem<ItemNotice, VmItemMsg>(DataMng.Instance.mInfoNoticeList.data.list);
                    BtnMessage.Interactable.Value = true;
                }
            };
            BtnWallet.DelOnBtn = () =>
            {
                Debug.Log("我的钱包");
                ModelUser.Instance.AsyncMyMoney(BtnWallet);
            };//T00016-钱包页可获取数据（改）
            BtnInviteCode.DelOnBtn = () =>
            {
                Debug.Log("BtnInviteCode");
                Navigation.Push<UiInviteInfo>();
                // The invite page gets the title and detail text this view model already holds,
                // then a friends-count request starts with no button attached.
                VmCenter.GetVm<VmInviteInfo>().UpdateVm(TxtTitle.Value, TxtDetail.Value);
                WebCenter.Instance.AsyncFriendsCount(null);//T00159-我邀请的好友界面打开时调用接口/v1/user/team/coi-user
                BtnInviteCode.SetEnable(true);
            };//T00024-我的-邀请码页面可跳转（改）
            BtnInviteMan.DelOnBtn = () =>
            {
                Debug.Log("BtnInviteMan");
                UiCenter.Instance.ShowInviteMan();
                BtnInviteMan.SetEnable(true);
            };//T00026-我的-邀请成员可正常弹出（改）
            BtnAuthentication.DelOnBtn = () =>
            {
                Debug.Log("BtnAuthentication");
                Navigation.Push<UiRealName>();
                BtnAuthentication.SetEnable(true);
            };//T00027-我的-实名认证可正常跳转（改）
            BtnHelp.DelOnBtn = () =>
            {
                Debug.Log("BtnHelp");
                // This follows the same pattern as messages: a code of 0 requests the help list
                // with the button, and any other code opens the help center from what is stored.
                if (DataMng.Instance.mHelpCenter.code == 0)
                {
                    ModelUser.Instance.AsyncHelpList(BtnHelp);
                }
                else
                {
                    Navigation.Push<UiHelpCenter>();
                    BtnHelp.Interactable.Value = true;
                }
            };//T00028-帮助中心 
            BtnIntroduce.DelOnBtn = () =>
            {
                Debug.Log("BtnIntroduce");
                Navigation.Push<UiWebPage>(new UiWebPageData { urlOrHtml = 0, title = "玩法介绍", strUrl = "https://app.example/index/index/text?sign=how_play" });
                BtnIntroduce.Interactable.Value = true;
            };//T00029-玩法介绍 
            BtnSetting.DelOnBtn = () =>
            {
                Debug.Log("BtnSetting");
                Navigation.Push<UiSetting>();
                BtnSetting.SetEnable(true);
            };//T00030-设置页展示（改）

            // Because the constructor ends with this call, creating the view model starts the
            // user-info request.
            ModelUser.Instance.AsyncMyInfo();
        }
        /// <summary>
        /// 在外面显示
        /// </summary>
        public void UpdateMyMoney()
        {
            //TT00037-金额数据字段变更
            TxtMineMoney.Value = ModelUser.Instance.UserMoney;
        }
    }
}
