/*
 * Toast panel whose single text follows VmToast.TxtTips through a binding that OnInit builds.
 * OnOpen moves the panel to the last sibling position each time it opens, so it renders above its
 * siblings. The remaining hooks are empty.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmToast:VmBase
	{
		public VmString TxtTips = new VmString();
	}

	public class UiToastData : UIPanelData
	{
	}

	public class UiToast : UIPanel
	{
		Loxodon.Framework.Binding.Builder.BindingSet<UiToast, VmToast> bindingSet;
		public const string Name = "UiToast";
		
		[SerializeField]
		public UnityEngine.UI.Text TxtTips;
		
		private UiToastData mPrivateData = null;
		
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiToastData ?? new UiToastData();
			bindingSet = this.CreateBindingSet<UiToast, VmToast>(VmCenter.GetVm<VmToast>());
			bindingSet.Bind(TxtTips).For( v => v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Build();
			
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			transform.SetAsLastSibling();
		}

		protected override void OnShow()
		{
		}

		protected override void OnHide()
		{
		}

		protected override void OnClose()
		{
		}
		
		protected override void ClearUIComponents()
		{
			TxtTips = null;
			
			mData = null;
		}
		
		public UiToastData Data
		{
			get
			{
				return mData;
			}
		}

		UiToastData mData
		{
			get
			{
				// Reading creates and caches an empty UiToastData when none is set, which includes
				// the state after ClearUIComponents.
				return mPrivateData ?? (mPrivateData = new UiToastData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
