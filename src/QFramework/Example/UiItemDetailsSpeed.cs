/*
 * List element with three text fields. It binds those fields to a view model only when BindVm is
 * called, not in Awake, so the element shows nothing until a caller supplies one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiItemDetailsSpeed : UIElement
	{
		private Loxodon.Framework.Binding.Builder.BindingSet<UiItemDetailsSpeed, VmItemDetailsSpeed> bindingSet;
		[SerializeField] public Text TxtMsg;
		[SerializeField] public Text TxtDate;
		[SerializeField] public Text TxtCount;

		void Awake()
		{
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			// If viewmode is not a VmItemDetailsSpeed, the as cast passes null as the binding
			// source.
			bindingSet = Loxodon.Framework.Binding.BehaviourBindingExtension.CreateBindingSet<UiItemDetailsSpeed, VmItemDetailsSpeed>(this, viewmode as VmItemDetailsSpeed);
			bindingSet.Bind(TxtMsg).For(v => v.text).To(vm => vm.TxtMsg.Value);
			bindingSet.Bind(TxtDate).For(v => v.text).To(vm => vm.TxtDate.Value);
			bindingSet.Bind(TxtCount).For(v => v.text).To(vm => vm.TxtCount.Value);
			bindingSet.Build();
		}

		/// <summary>
		/// Only the widget references are dropped; the binding set is left as is.
		/// </summary>
		public void Clear()
		{
			TxtMsg = null;
			TxtDate = null;
			TxtCount = null;
		}

		public override string ComponentName { get { return "UiItemDetailsSpeed"; } }
	}
}
