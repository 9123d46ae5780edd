/*
 * Shows a titled list panel. OnInit stores the panel data, then binds three things on the
 * VmDetailsCoin instance VmCenter returns: the CUiList's ListVm to the list view model, its
 * Move2End to that model's Move2End value, and the title text to TxtTitle. The ItemDetailsCoin
 * reference is held and released but not bound here.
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
    public class UiDetailsCoinData : UIPanelData {
    }

    public class UiDetailsCoin : UIPanel {
        public const string Name = "UiDetailsCoin";

        [SerializeField]
        public Text TxtTitle;

        [SerializeField]
        public UiItemDetailsCoin ItemDetailsCoin;

        /// <summary>
        /// Public, so Unity serializes this reference even without the SerializeField attribute the
        /// other fields carry.
        /// </summary>
        public CL.CUiList List;

        BindingSet<UiDetailsCoin, VmDetailsCoin> bindingSet;

        protected override void OnInit(IUIData uiData = null) {
            mData = uiData as UiDetailsCoinData ?? new UiDetailsCoinData();

            bindingSet = this.CreateBindingSet<UiDetailsCoin, VmDetailsCoin>(VmCenter.GetVm<VmDetailsCoin>());
            //绑定子Vm

            //item的list
            bindingSet.Bind(List).For(v => v.ListVm).To(vm => vm.mList.Value);
            // A second binding on the same list target: Move2End follows its own value inside
            // mList, separately from the list content.
            bindingSet.Bind(List).For(v => v.Move2End).To(vm => vm.mList.Move2End.Value);

            //TxtTitle
            bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
            // Build applies all three bindings at once.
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
            ItemDetailsCoin = null;
            mData = null;
        }

        public UiDetailsCoinData Data {
            get {
                return mData;
            }
        }

        UiDetailsCoinData mData {
            get {
                return mPrivateData ?? (mPrivateData = new UiDetailsCoinData());
            }
            set {
                mUIData = value;
                mPrivateData = value;
            }
        }
        UiDetailsCoinData mPrivateData = null;
    }
}
