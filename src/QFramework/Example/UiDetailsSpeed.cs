/*
 * Shows a list panel like UiDetailsCoin but with fewer bindings. OnInit binds only the CUiList's
 * ListVm to the mList value of the VmDetailsSpeed instance from VmCenter. TxtTitle and
 * ItemDetailsSpeed are held and released without any binding, and Move2End is not bound.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.ViewModels;
using QFramework;
using QFramework.Example;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example {
    public class UiDetailsSpeedData : UIPanelData {
    }

    public class UiDetailsSpeed : UIPanel {
        public const string Name = "UiDetailsSpeed";

        [SerializeField]
        public Text TxtTitle;

        /// <summary>
        /// Typed as UiItemDetailsCoin, the same element class the coin details panel uses.
        /// </summary>
        [SerializeField]
        public UiItemDetailsCoin ItemDetailsSpeed;

        public CL.CUiList List;

        BindingSet<UiDetailsSpeed, VmDetailsSpeed> bindingSet;

        protected override void OnInit(IUIData uiData = null) {
            // Falls back to an empty data object when uiData is null or of another type.
            mData = uiData as UiDetailsSpeedData ?? new UiDetailsSpeedData();

            bindingSet = this.CreateBindingSet<UiDetailsSpeed, VmDetailsSpeed>(VmCenter.GetVm<VmDetailsSpeed>());
            //绑定子Vm

            //item的list
            bindingSet.Bind(List).For(v => v.ListVm).To(vm => vm.mList.Value);

            // Build applies the single list binding.
            bindingSet.Build();
        }

        protected override void OnOpen(IUIData uiData = null) {
        }

        protected override void OnShow() {

        }

        protected override void OnHide() {

        }

        protected override void OnClose() {
        }

        protected override void ClearUIComponents() {
            TxtTitle = null;
            ItemDetailsSpeed = null;
            mData = null;
        }

        public UiDetailsSpeedData Data {
            get {
                return mData;
            }
        }

        UiDetailsSpeedData mData {
            get {
                return mPrivateData ?? (mPrivateData = new UiDetailsSpeedData());
            }
            set {
                mUIData = value;
                mPrivateData = value;
            }
        }
        UiDetailsSpeedData mPrivateData = null;
    }
}
