/*
 * Exposes three text labels for one money-details entry and binds them to a VmItemMoneyDetails.
 * BindVm must run before the labels show data, and Clear drops the label references.
 */
using Loxodon.Framework.Binding;
using GameFramework;
using GameFramework.Event;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;

namespace QFramework.Example
{
	public class UiItemMoneyDetails : UIElement
	{
        [UnityEngine.SerializeField] public UnityEngine.UI.Text TxtMsg;
		[UnityEngine.SerializeField] public UnityEngine.UI.Text TxtDate;
		[UnityEngine.SerializeField] public UnityEngine.UI.Text TxtCount;

		Loxodon.Framework.Binding.Builder.BindingSet<UiItemMoneyDetails, VmItemMoneyDetails> bindingSet;

		private void Awake()
		{
		}
        protected override void OnBeforeDestroy()
		{
		}
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
			// The as cast yields null when the passed view model is not a VmItemMoneyDetails, so
			// callers must pass that type.
			bindingSet = this.CreateBindingSet<UiItemMoneyDetails, VmItemMoneyDetails>(viewmode as VmItemMoneyDetails);
            bindingSet.Bind(TxtMsg).For(v => v.text).To(vm => vm.TxtMsg.Value);
            bindingSet.Bind(TxtDate).For(v => v.text).To(vm => vm.TxtDate.Value);
            bindingSet.Bind(TxtCount).For(v => v.text).To(vm => vm.TxtCount.Value);
            // Build activates the bindings declared above, so every Bind call must come before it.
            bindingSet.Build();
        }
		public override string ComponentName => "UiItemMoneyDetails";
		public void Clear()
		{
			TxtMsg = null;
			TxtDate = null;
			TxtCount = null;
		}
	}
}
