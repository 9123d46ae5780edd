/*
 * Displays one detail row. BindVm passes the incoming view model to the base class, then binds the
 * message, date and count texts to the matching VmString values of a VmItemDetailsCoin.
 * VmItemDetailsCoin.SetItem writes those values, so the row text follows the item that view model
 * was last given.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example {
    public class UiItemDetailsCoin : UIElement {
        [SerializeField]
        public Text TxtMsg;    
        
        [SerializeField]
        public Text TxtDate;
        [SerializeField]
        public Text TxtCount;

        BindingSet<UiItemDetailsCoin, VmItemDetailsCoin> bindingSet;

        private void Awake() {    
        }


        protected override void OnBeforeDestroy() {
        }

        public override void BindVm(VmBase viewmode){
            base.BindVm(viewmode);       
            // The as cast gives null for any other view model type, so callers must pass a
            // VmItemDetailsCoin.
            bindingSet = this.CreateBindingSet<UiItemDetailsCoin, VmItemDetailsCoin>(viewmode as VmItemDetailsCoin);

            //TxtMsg
            bindingSet.Bind(TxtMsg).For(v => v.text).To(vm => vm.TxtMsg.Value);  
            //TxtDate
            bindingSet.Bind(TxtDate).For(v => v.text).To(vm => vm.TxtDate.Value);     
            //TxtCount
            bindingSet.Bind(TxtCount).For(v => v.text).To(vm => vm.TxtCount.Value);
            
            bindingSet.Build();
        }

        public void Clear() {
            TxtMsg = null;
            TxtDate = null;
            TxtCount = null;
        }

        public override string ComponentName {
            get {
                return "UiItemDetailsCoin";
            }
        }
    }
}
