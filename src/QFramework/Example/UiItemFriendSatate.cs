/*
 * Displays one friend entry by binding its name, state text, head icon sprite name and get-more
 * button to the VmItemFriendSatate passed into BindVm. Clear drops the serialized references,
 * while Awake and OnBeforeDestroy do nothing.
 */
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Proxy.Targets;
using UnityEngine;
using UnityEngine.UI;
using CL;

namespace QFramework.Example
{
	public class UiItemFriendSatate:UIElement
	{
		private BindingSet<UiItemFriendSatate, VmItemFriendSatate> bindingSet;

		[SerializeField] public RectTransform Normal;
		[SerializeField] public AsyncSpriteLoader HeadIcon;
		[SerializeField] public Text TxtName;
		[SerializeField] public Text TxtState;
		[SerializeField] public Button BtnGetMore;
		void Awake()
		{

		}

		protected override void OnBeforeDestroy()
		{

		}
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			// The view model is cast with as, so a view model of another type reaches the binding
			// set as null.
			bindingSet = this.CreateBindingSet<UiItemFriendSatate, VmItemFriendSatate>(viewmode as VmItemFriendSatate);
			bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value) ;
			bindingSet.Bind(TxtState).For(v => v.text).To(vm => vm.TxtState.Value);
			bindingSet.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
			bindingSet.Bind(BtnGetMore).For(v => v.onClick).To(vm => vm.BtnGetMore.OnBtn);
			// The button's visibility follows ShowGetMore through its GameObject's activeSelf.
			bindingSet.Bind(BtnGetMore.gameObject).For(v => v.activeSelf).To(vm => vm.ShowGetMore.Value);
			bindingSet.Build();
		}
		public void Clear()
		{
			Normal = null;
			HeadIcon = null;
			TxtName = null;
			TxtState = null;
			BtnGetMore = null;
		}
		public override string ComponentName
		{
			get { return "UiItemFriendSatate"; }
		}
	}
}
