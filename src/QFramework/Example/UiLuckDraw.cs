/*
 * Lucky-draw panel that binds a wheel transform's rotation, a prize list, count and tips labels, a
 * blocking object and three buttons to VmLuckDraw. Opening it hides the UiBottom panel and hiding
 * it opens UiBottom again, so the bottom panel is swapped out while this one is in use.
 */
using CL;
using GameFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    //备注-UiLuckDraw幸运抽奖
    public class UiLuckDraw : UIPanel
    {
        private BindingSet<UiLuckDraw, VmLuckDraw> bindingSet;

        public CUiList ListDraw;
        public Text TxtNum;
        public Text TxtTips;
        public Button BtnClose;
        public Button BtnAdd;
        public Button BtnRoll;
        public Transform Roll;
        public GameObject GoBtnEmpty;
        public const string Name = "UiLuckDraw";

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiLuckDrawData ?? new UiLuckDrawData();

            bindingSet = this.CreateBindingSet<UiLuckDraw, VmLuckDraw>(VmCenter.GetVm<VmLuckDraw>());

            // GoBtnEmpty's active state follows the view model, which turns it on when a spin
            // starts and off when the result dialog opens.
            bindingSet.Bind(GoBtnEmpty).For(v => v.activeSelf).To(vm => vm.GoBtnEmpty.Value);
            // Rotation is driven entirely from mVec3: the view model's timer rewrites the z angle
            // each tick and this binding applies the vector as eulerAngles.
            bindingSet.Bind(Roll).For(v => v.eulerAngles).To(vm => vm.mVec3.Value);
            // The CUiList receives the view model's list through its ListVm property.
            bindingSet.Bind(ListDraw).For(v => v.ListVm).To(vm => vm.mList.Value);
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bindingSet.Bind(BtnRoll).For(v => v.onClick).To(vm => vm.BtnRoll.OnBtn);
            bindingSet.Bind(BtnAdd).For(v => v.onClick).To(vm => vm.BtnAdd.OnBtn);
            bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtDraw.Value);
            bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtInfo.Value);
            bindingSet.Build();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
            // Paired with OnHide, which reopens the panel hidden here.
            UIKit.HidePanel<UiBottom>();
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
            UIKit.OpenPanel<UiBottom>();
        }

        protected override void OnClose()
        {
        }

        protected override void ClearUIComponents()
        {
            // Only the panel data is released here; the public widget references stay assigned.
            mData = null;
        }

        public UiLuckDrawData Data => mData;
        private UiLuckDrawData mPrivateData;

        UiLuckDrawData mData
        {
            get => mPrivateData ?? (mPrivateData = new UiLuckDrawData());
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
