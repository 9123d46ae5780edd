/*
 * List item view for a bottle entry that binds its count text, icon, and buy and sale buttons to a
 * VmItemBottle passed in at runtime instead of fetched in Awake. BindVm is the only method with
 * behaviour, so no binding exists until a caller passes the view model.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiItemBottle : UIElement
    {
        public Button BtnSale;
		public Button BtnBuy;
		public Text TxtNum;
		public CL.AsyncSpriteLoader Icon;
        private BindingSet<UiItemBottle, VmItemBottle> bindingSet;


        private void Awake()
        {
            
        }

        protected override void OnBeforeDestroy()
        {
        }

        public void Clear()
        {

        }

        public override string ComponentName
        {
            // Fixed identifier that matches the class name.
            get { return "UiItemBottle"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            // The as cast yields null for any view model that is not a VmItemBottle, so callers
            // must pass the right type.
            bindingSet = this.CreateBindingSet(viewmode as VmItemBottle);
            bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
            bindingSet.Bind(BtnBuy).For(v => v.interactable).To(vm => vm.BtnBuy.Interactable.Value);
            bindingSet.Bind(BtnBuy).For(v => v.onClick).To(vm => vm.BtnBuy.OnBtn);
            bindingSet.Bind(BtnSale).For(v => v.interactable).To(vm => vm.BtnSale.Interactable.Value);
            bindingSet.Bind(BtnSale).For(v => v.onClick).To(vm => vm.BtnSale.OnBtn);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.SpriteIcon.Value);
            bindingSet.Bind(BtnBuy.gameObject).For(v => v.activeSelf).To(vm => vm.IsDefalut.Value);
            bindingSet.Build();
        }
    }
}
