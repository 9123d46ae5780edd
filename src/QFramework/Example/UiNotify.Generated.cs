/*
 * A notification popup with a title, a tip text, a confirm button with its label, and a close
 * button. OnInit records the panel data, falling back to an empty UiNotifyData. It then calls
 * UiBinding, which ties those widgets to the VmNotify from VmCenter. OnShow moves the panel to the
 * end of its parent's children each time it is shown. ImgTip and TxtSuccessTip are released in
 * ClearUIComponents but have no bindings.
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
	public class UiNotifyData : UIPanelData
	{
	}

	public class UiNotify : UIPanel
	{
		public const string Name = "UiNotify";

		[SerializeField] public UnityEngine.UI.Text TxtTitle;
		[SerializeField] public UnityEngine.UI.Button BtnConfirm;
		[SerializeField] public UnityEngine.UI.Text TxtBtn;
		[SerializeField] public RectTransform ImgTip;
		[SerializeField] public UnityEngine.UI.Text TxtSuccessTip;
		[SerializeField] public UnityEngine.UI.Text TxtTips;
		[SerializeField] public UnityEngine.UI.Button BtnClose;	

		private UiNotifyData mPrivateData;

		private BindingSet<UiNotify, VmNotify> bsNotify;	
		private void UiBinding()
        {
			// The braces below only group the Bind calls. Build runs after all of them, so they
			// all take effect together.
			this.bsNotify = this.CreateBindingSet<UiNotify, VmNotify>(VmCenter.GetVm<VmNotify>());
			{
				this.bsNotify.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
				this.bsNotify.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTip.Value);
				this.bsNotify.Bind(TxtBtn).For(v => v.text).To(vm => vm.TxtBtn.Value);
				// Only the close click is bound, so the view-model's enable state does not grey
				// out BtnClose.
				this.bsNotify.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
				// Confirm binds interactable as well as onClick, so disabling BtnConfirm in the
				// model blocks presses until it is re-enabled.
				this.bsNotify.Bind(BtnConfirm).For(v => v.interactable).To(vm => vm.BtnConfirm.Interactable.Value);
				this.bsNotify.Bind(BtnConfirm).For(v => v.onClick).To(vm => vm.BtnConfirm.OnBtn);
				this.bsNotify.Build();
			}
			
		}
		
		protected override void ProcessMsg (int eventId, QMsg msg)
        {
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiNotifyData ?? new UiNotifyData();
            UiBinding();
		}

        protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
            // Unity UI draws later siblings over earlier ones, so this keeps the popup above the
            // other panels under the same parent.
            transform.SetAsLastSibling();
        }

		protected override void OnHide()
		{
		}

		protected override void OnClose()
		{			

		}
		protected override void ClearUIComponents()
		{
			this.TxtTitle=null;
			this.BtnConfirm=null;
			this.TxtBtn=null;
			this.ImgTip=null;
			this.TxtSuccessTip=null;
			this.TxtTips=null;
			this.BtnClose=null;

			// Resetting mData nulls both backing fields. The Data getter then recreates an empty
			// UiNotifyData on demand.
			mData = null;
		}

		public UiNotifyData Data
		{
			get
			{
				return mData;
			}
		}

		private UiNotifyData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiNotifyData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
	}
}
