/*
 * View model for the bottom bar. Five VmBtn handlers switch between the main ranch page and other
 * full pages, and UpdateVm refreshes the feed button's label from the dairy cow's power. Leaving
 * home sets IsHome to false and relabels the feed button as a way back, which keeps UpdateVm from
 * overwriting that label. The feed button sets IsHome to true again and then either feeds or
 * returns to the main page.
 */
using System;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Commands;
using UniRx;
using UnityEngine;
using QFramework;

namespace QFramework.Example
{
    public class VmBottom:VmBase
    {
        //return grass\buy 切换
        public VmString TxtBtnFeed = new VmString();
        public VmBtn BtnGrass = new VmBtn();//牧场bounus
        public VmBtn BtnBonus = new VmBtn();//分红bounus
        public VmBtn BtnProfit = new VmBtn();//profit
        public VmBtn BtnFeed = new VmBtn();//喂养ui
        public VmBtn BtnMine = new VmBtn();//个人信息center

        /// <summary>
        /// Gates UpdateVm; the page buttons clear it and the feed button sets it again.
        /// </summary>
        public bool IsHome = true;
        
        public VmBottom()
        {
            // Each page button follows the same order: mark the view as away from home, relabel
            // the feed button, hide the main page, then open its panel at UILevel.Bg; some also
            // start a data request.
            BtnGrass.DelOnBtn = () =>
            {
                VmCenter.GetVm<VmBottom>().IsHome = false;
                VmCenter.GetVm<VmBottom>().TxtBtnFeed.Value = "回牛场";
                UiCenter.Instance.HideMainPageAll(BtnGrass);
                UIKit.OpenPanel<UiGrassland>(UILevel.Bg);
                WebCenter.ReqGrasslandTask(BtnGrass,2);
            };
            BtnBonus.DelOnBtn = () =>
            {
                VmCenter.GetVm<VmBottom>().IsHome = false;
                VmCenter.GetVm<VmBottom>().TxtBtnFeed.Value = "回牛场";
                UiCenter.Instance.HideMainPageAll(BtnBonus);
                UIKit.OpenPanel<UiBonus>(UILevel.Bg);
                MonoSingleton<ModelUser>.Instance.AsyncBonus(BtnBonus);
               
            };
            BtnProfit.DelOnBtn = () =>
            {
                VmCenter.GetVm<VmBottom>().IsHome = false;
                VmCenter.GetVm<VmBottom>().TxtBtnFeed.Value = "回牛场";
                UiCenter.Instance.HideMainPageAll(BtnProfit);
                UIKit.OpenPanel<UiProfit>(UILevel.Bg);
                WebCenter.ReqProfit(BtnProfit);
            };
            BtnMine.DelOnBtn = () =>
            {
                VmCenter.GetVm<VmBottom>().IsHome = false;
                VmCenter.GetVm<VmBottom>().TxtBtnFeed.Value = "回牛场";
                UiCenter.Instance.HideMainPageAll(BtnMine);
                UIKit.OpenPanel<UiMine>(UILevel.Bg);
            };
            
            BtnFeed.DelOnBtn =()=>
            {
                VmCenter.GetVm<VmBottom>().IsHome = true;
                // When the main game panel is visible the button feeds the cow; otherwise it
                // brings the main page back and opens UiTops.
                if (UIKit.GetPanel<UiGameMain>().gameObject.activeSelf)
                {
                    // Power of 100 or more counts as full: a toast is shown and the button is
                    // re-enabled without sending any request.
                    if (MonoSingleton<DataMng>.Instance.MyItemDairy.power >= 100)
                    {
                        UiCenter.Instance.ShowToast("体力已满！");
                        BtnFeed.SetEnable(true);
                        return;
                    }
                    else if (MonoSingleton<DataMng>.Instance.Grass <
                             MonoSingleton<DataMng>.Instance.mInfoInitParams.data.GetMiniFeedCost())
                    {
                        // Grass below the minimum feed cost opens the get-grass panel instead of
                        // sending the feed request.
                        UiCenter.Instance.ShowGetGrass(BtnFeed);
                    }
                    else
                    {
                        WebCenter.ReqFeedCow(BtnFeed);
                    }
                   
                }
                else
                {
                    UiCenter.Instance.HideMainPageAll(BtnFeed);
                    UiCenter.Instance.ShowMain();
                    BtnFeed.SetEnable(true);
                    UIKit.OpenPanel<UiTops>(UILevel.Common);
                }
              
            };
        }

        public void UpdateVm(ItemDairy data, long diff)
        {
            // Away from home the label reads as a return button, so it is left untouched.
            if (!IsHome)return;
            if (data.power <=0)
            {
                TxtBtnFeed.Value = "喂养";
                return;
            }
            
            // The passed diff is replaced by end_time minus TimeSync.
            diff = data.end_time - data.TimeSync;
            var percent = data.power_consume_speed;
            // Rounded up after a floating-point divide; for example, a remaining 250 with a
            // consume speed of 3 gives 83.33, labelled 84%.
            var speed = Math.Ceiling((double)diff / percent);
            TxtBtnFeed.Value = $"体力{(int)speed}%";
        }
    }
}
