/*
 * Shows a help panel whose close and confirm buttons pass their clicks to a VmCoinHelp view model
 * taken from VmCenter. OnInit stores the panel data first and then builds the bindings. The image
 * and text references are only held and released here. After ClearUIComponents drops every
 * reference, Data hands out a fresh empty data object instead of null.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example {
    public class UiCoinHelp : UIPanel {
        public const string Name = "UiCoinHelp";
        [SerializeField]
        public Button BtnClose;

        [SerializeField]
        public Image ImgContent;

        [SerializeField]
        public Text TxtContent;

        [SerializeField]
        public Button BtnConfirm;

        BindingSet<UiCoinHelp, VmCoinHelp> bsHelp;

        protected override void OnInit(IUIData uiData = null) {
            // A null or differently typed uiData falls back to a new empty data object.
            mData = uiData as UiCoinHelpData ?? new UiCoinHelpData();
            UiBinding();
        }
        protected override void OnOpen(IUIData uiData = null) {
        }

        protected override void OnShow() {

        }

        protected override void OnHide() {

        }

        protected override void OnClose() {
        }

        void UiBinding() {
            bsHelp = this.CreateBindingSet<UiCoinHelp, VmCoinHelp>(VmCenter.GetVm<VmCoinHelp>());
            //绑定button事件
            bsHelp.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bsHelp.Bind(BtnConfirm).For(v => v.onClick).To(vm => vm.BtnConfirm.OnBtn);

            // The Bind calls above only declare the bindings; Build applies them.
            bsHelp.Build();
        }

        protected override void ClearUIComponents() {
            BtnClose = null;
            ImgContent = null;
            TxtContent = null;
            BtnConfirm = null;
            mData = null;
        }

        public UiCoinHelpData Data {
            get {
                return mData;
            }
        }

        UiCoinHelpData mData {
            get {
                // Created lazily, so Data never returns null, even after ClearUIComponents has set
                // it to null.
                return mPrivateData ?? (mPrivateData = new UiCoinHelpData());
            }
            set {
                mUIData = value;
                mPrivateData = value;
            }
        }
        UiCoinHelpData mPrivateData = null;
    }
}
