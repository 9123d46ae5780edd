/*
 * View model for buying several units of one item. It keeps the chosen item and a count that
 * starts at 1, and turns button clicks into count changes, a purchase request or closing the
 * dialog. UpdateVm must run before the add, subtract or buy button is used, because those handlers
 * read MyItem.
 */
using UnityEngine;
using UniRx;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Enums;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.ViewModels;
using QFramework;

namespace QFramework.Example
{
    public class VmBuyOne: VmBase
    {
        private ItemBucket MyItem;
        public VmBtn BtnBuy = new VmBtn();
        public VmBtn BtnAdd = new VmBtn();
        public VmBtn BtnSub = new VmBtn();
        public VmBtn BtnClose = new VmBtn();
        public VmString TxtInfo = new VmString();//详情
        public VmString TxtNum = new VmString();//个数
        public VmString SpriteIcon = new VmString();
        public int Num = 1;
        public VmBuyOne(){
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
            BtnBuy.DelOnBtn = () =>
            {
                WebCenter.AsyncBuyOne(BtnBuy,MyItem.bucket_id,Num);
            };
            BtnAdd.DelOnBtn = () =>
            {
                Num++;
                // The larger count is tried first and rolled back if coins fall short. With cost
                // 10 and Coin 25, Num goes from 2 to 3; 30 exceeds 25, so Num returns to 2 and a
                // toast shows.
                if (DataMng.Instance.Coin < MyItem.cost * Num)
                {
                    //钱不够
                    Num--;
                    UiCenter.Instance.ShowToast("牛币不足");
                    BtnAdd.SetEnable(true);
                    return;
                }
                UpdateVm(MyItem);
                BtnAdd.SetEnable(true);
            };
            BtnSub.DelOnBtn = () =>
            {
                if (Num > 1)
                {
                    Num--;
                    UpdateVm(MyItem);
                }
                else
                {
                    //不能小于1
                    UiCenter.Instance.ShowToast("无法减少购买数量到1以下");
                }
                // The button is re-enabled on both paths, so a refused decrement still leaves it
                // clickable.
                BtnSub.SetEnable(true);
            };
        }
        /// <summary>
        /// Num is not reset here, so a count chosen earlier carries over to the next item. With
        /// cost 5 and Num 3, the details read 15 coins for 3.
        /// </summary>
        public void UpdateVm(ItemBucket item){
            MyItem = item;
            SpriteIcon.Value = item.path;
            TxtNum.Value = $"{Num}";
            TxtInfo.Value = $"您即将消耗{item.cost * Num}牛币来购买{Num}个奶瓶";
        }
    }
}
