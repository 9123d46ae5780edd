/*
 * A reusable list entry for one friend's tribute record. BindVm casts the supplied view model to
 * VmItemFriendTribute and binds its name, state, count, icon, background colour, "more" button
 * visibility and click to the serialized widgets. The row only shows whatever the view model
 * holds. VmItemFriendTribute.SetItem fills those values from the record.
 */
namespace QFramework.Example
{
	using System;
	using Newtonsoft.Json;
	using Sirenix.OdinInspector;
	using UnityEngine;
	using UnityEngine.UI;
	using QFramework;
	using UnityEngine.Events;
	using Random = UnityEngine.Random;
	using Loxodon.Framework.Binding;
	using Loxodon.Framework.Binding.Builder;

	using CL;
	public class UiItemFriendTribute : UIElement
	{
		public AsyncSpriteLoader Icon;
		public Image LabBg;
		public Text Name;
		public Text TributeState;
		public Text TributeCount;
		public GameObject GoItem;
		private BindingSet<UiItemFriendTribute, VmItemFriendTribute> bindingSet;
		[SerializeField]
		public Button      BtnMore;
		
		void Awake()
		{
		}

		protected override void OnBeforeDestroy()
		{
		}

		/// <summary>
		/// Call this once per view model. Each call creates a new binding set and replaces the
		/// previous one in bindingSet.
		/// </summary>
		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			
			bindingSet = this.CreateBindingSet(viewmode as VmItemFriendTribute);
			bindingSet.Bind(Name).For(v => v.text).To(vm => vm.TxtName.Value);
			bindingSet.Bind(TributeState).For(v => v.text).To(vm => vm.TributeState.Value);
			bindingSet.Bind(TributeCount).For(v => v.text).To(vm => vm.TributeCount.Value);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.SpriteIcon.Value);
			bindingSet.Bind(LabBg).For(v => v.color).To(vm => vm.mColor.Value);
			bindingSet.Bind(BtnMore.gameObject).For(v => v.activeSelf).To(vm => vm.mShowMore.Value);
			bindingSet.Bind(BtnMore).For(v => v.onClick).To(vm => vm.mBtnMore.OnBtn);
			
			// Build must follow all Bind calls, because bindings declared after it are not part of
			// the built set.
			bindingSet.Build();
		}

		public void Clear()
		{
			// Only BtnMore is released here. The other widget references stay assigned.
			BtnMore = null;
		}

		public override string ComponentName
		{
			get { return "UiItemFriendTribute"; }
		}

	}
}
