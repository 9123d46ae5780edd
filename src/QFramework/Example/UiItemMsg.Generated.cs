/*
 * Displays one message row. BindVm takes a message view-model and ties the title, detail and clock
 * texts, the check button's click and the unread icon's visibility to that model's values. Clear
 * drops the references to the icon and the three text widgets.
 */
using System.Linq.Expressions;
using UnityEngine;
using QFramework;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Views;

namespace QFramework.Example
{
	public class UiItemMsg : UIElement
	{
		public Button BtnCheck;
		BindingSet<UiItemMsg, VmItemMsg> bindingSet;

		[SerializeField] public UnityEngine.UI.Image iconNotify;
	    [SerializeField] public UnityEngine.UI.Text TxtTitle;
	    [SerializeField] public UnityEngine.UI.Text TxtDetail;
	    [SerializeField] public UnityEngine.UI.Text TxtClock;




		private void Awake()
		{
		}
		
		protected override void OnBeforeDestroy()
        {
		}

		public override void BindVm(VmBase viewmodel)
		{
			base.BindVm(viewmodel);
            // The view-model is cast with "as", so a model of any other type leaves the binding
            // set with a null source.
            bindingSet = this.CreateBindingSet<UiItemMsg, VmItemMsg>(viewmodel as VmItemMsg);
            bindingSet.Bind(TxtTitle).For(v=>v.text).To(vm => vm.TxtTitle.Value);
            bindingSet.Bind(TxtDetail).For(v=>v.text).To(vm => vm.TxtDetail.Value);
            bindingSet.Bind(TxtClock).For(v=>v.text).To(vm => vm.TxtClock.Value);
            bindingSet.Bind(BtnCheck).For(v => v.onClick).To(vm => vm.BtnCheck.OnBtn);
            // Binding the icon's GameObject activeSelf shows the icon only while IsUnRead is true.
            bindingSet.Bind(iconNotify.gameObject).For(v=>v.activeSelf).To(vm=>vm.IsUnRead.Value);
            // Bindings take effect when Build runs, so every Bind call must come before it.
            bindingSet.Build();
		}
		
		public void Clear()
		{
			// BtnCheck is left assigned; only the image and text fields are nulled.
			this.iconNotify=null;
			this.TxtTitle=null;
			this.TxtDetail=null;
			this.TxtClock=null;
		}
		
		public override string ComponentName
		{
			get { return "UiItemMsg";}
		}
	}
}
