/*
 * Presents seven buttons that trigger native actions. OnInit binds each button's onClick to the
 * DelOnBtn delegate of the matching VmBtn on the VmDemoDy instance from VmCenter. VmDemoDy's
 * constructor fills those delegates with calls into BridgeAndroid, so a click travels from the
 * button through the binding to the bridge. The panel itself only wires up its references and
 * releases them.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.ViewModels;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example {
    /// <summary>
    /// An empty data type that only gives the panel typed data.
    /// </summary>
    public class UiDemoDyData : UIPanelData {
    }

    public class UiDemoDy : UIPanel {
        public const string Name = "UiDemoDy";

        [SerializeField]
        public Button BtnListAll;

        [SerializeField]
        public Button BtnListPoker;

        [SerializeField]
        public Button BtnListGame;

        [SerializeField]
        public Button BtnEnterGame;

        [SerializeField]
        public Button BtnSetTitleColor;

        [SerializeField]
        public Button BtnSetTitle;

        [SerializeField]
        public Button BtnOpenWxMini;

        BindingSet<UiDemoDy, VmDemoDy> bindingSet;

        protected override void OnInit(IUIData uiData = null) {
            // Stored before the bindings are created; a null or foreign uiData yields a new empty
            // instance.
            mData = uiData as UiDemoDyData ?? new UiDemoDyData();

            bindingSet = this.CreateBindingSet<UiDemoDy, VmDemoDy>(VmCenter.GetVm<VmDemoDy>());
            // Each binding names a field path on VmDemoDy, so renaming a VmBtn field there must be
            // matched in these lines.
            bindingSet.Bind(BtnListAll).For(v => v.onClick).To(vm => vm.BtnListAll.DelOnBtn);
            bindingSet.Bind(BtnListPoker).For(v => v.onClick).To(vm => vm.BtnListPoker.DelOnBtn);
            bindingSet.Bind(BtnListGame).For(v => v.onClick).To(vm => vm.BtnListGame.DelOnBtn);        
            bindingSet.Bind(BtnEnterGame).For(v => v.onClick).To(vm => vm.BtnEnterGame.DelOnBtn);         
            bindingSet.Bind(BtnSetTitle).For(v => v.onClick).To(vm => vm.BtnSetTitle.DelOnBtn);        
            bindingSet.Bind(BtnSetTitleColor).For(v => v.onClick).To(vm => vm.BtnSetTitleColor.DelOnBtn);        
            bindingSet.Bind(BtnOpenWxMini).For(v => v.onClick).To(vm => vm.BtnOpenWxMini.DelOnBtn);        

            // None of the seven bindings above takes effect until Build runs.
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
            BtnListAll = null;
            BtnListPoker = null;
            BtnListGame = null;
            BtnEnterGame = null;
            BtnSetTitleColor = null;
            BtnSetTitle = null;
            BtnOpenWxMini = null;
            mData = null;
        }

        public UiDemoDyData Data {
            get {
                return mData;
            }
        }

        UiDemoDyData mData {
            get {
                // Lazily created, so reading Data after ClearUIComponents gives an empty object
                // rather than null.
                return mPrivateData ?? (mPrivateData = new UiDemoDyData());
            }
            set {
                mUIData = value;
                mPrivateData = value;
            }
        }
        UiDemoDyData mPrivateData = null;
    }
}
