/*
 * View model for the bonus panel. Its string, float and bool properties start with preset sample
 * values and feed UiBonus's bindings. The constructor wires three buttons. The rules button opens
 * a web page panel through Navigation, while the friend count and invite buttons hand themselves
 * to UiCenter.
 */
using System.Linq.Expressions;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Commands;
using UniRx;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
    public class VmBonus:VmBase
    {
        public VmString TxtBonusToday = new VmString("今日最高分红额：1000元");//今日最高分红额
        public VmString TxtLvCur=new VmString("1");//当前等级值
        public VmString TxtBonusLvCur=new VmString("当前分红比列：20%");//当前比例
        
        public VmString TxtLvNext=new VmString("2");//下一等级值
        public VmString TxtBonusLvNext=new VmString("升级后分红比例：30%");//下一个比例

        public VmString TxtBonusMine=new VmString("我的分红额：166元");//我的分红额
        
        //以下右侧数据
        public VmString TxtCountDown=new VmString("00:00:00");//倒计时小时
        public VmString TxtLabMyBonus = new VmString(); //累计金额标签
        public VmString TxtMyMan = new VmString();//我的好友人数

        public VmString TxtTodayRate = new VmString();//今日比例
        public VmBtn BtnRulesDetails = new VmBtn();//规则细节入口
        public VmBtn BtnMyFriend = new VmBtn();//我的好友的入口
        public VmBtn BtnGoInviteFriends = new VmBtn();//去邀请好友
        //分红奖励比例角色进度条
        public VmFloat mPrecent=new VmFloat();
        public VmString TxtLeft = new VmString();
        //规则显示
        public VmBool GoMiddle = new VmBool();
        /// <summary>
        /// Together with GoMiddle, toggles which sections of the bonus panel are visible.
        /// </summary>
        public VmBool GoLeftARight = new VmBool();
        public VmString TxtTipsEnd = new VmString();//奖励到期提示
        public VmString TxtTipsRate = new VmString();//奖励升级提示

        public VmBonus()
        {
            BtnRulesDetails.DelOnBtn = () =>
            {
                Debug.Log("BtnRulesDetails Click"); 
                // Pushes a UiWebPage onto Navigation with urlOrHtml set to 0, a title and a URL to
                // load.
                Navigation.Push<UiWebPage>(new UiWebPageData()
                {
                    urlOrHtml = 0, title = "分红规则",
                    strUrl = "https://app.sample-ranch.example/index/index/text?sign=bonus_rule"
                });
                // Makes the button interactable again once the page has been pushed.
                BtnRulesDetails.Interactable.Value = true;
            };
            BtnMyFriend.DelOnBtn = () =>
            {
                UiCenter.Instance.ShowFriendCount(BtnMyFriend);
            };
            BtnGoInviteFriends.DelOnBtn = () =>
            {
                //打开邀请页面
                UiCenter.Instance.ShowInviteFriend(BtnGoInviteFriends);
            };
        }
    }
}
