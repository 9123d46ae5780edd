/*
 * Panel that shows a titled tip with confirm and close buttons, an optional success message and a
 * waiting indicator, all driven by the VmTip view model obtained from VmCenter. OnInit first
 * stores the panel data and then builds the binding set, so every serialized UI field must already
 * be assigned when the panel initializes. OnShow brings the panel to the front, and OnHide asks
 * ModelUser to refresh the user's money.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiTip : UIPanel
	{
		Loxodon.Framework.Binding.Builder.BindingSet<UiTip, VmTip> bsTip;
		public const string Name = "UiTip";
		
		[SerializeField]
		public UnityEngine.UI.Text TxtTitle;
		[SerializeField]
		public UnityEngine.UI.Button BtnConfirm;
		[SerializeField]
		public UnityEngine.RectTransform SuccessTip;
		[SerializeField]
		public UnityEngine.UI.Text TxtSuccessTip;
		[SerializeField]
		public UnityEngine.UI.Text TxtTips;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Image WaitTip;
		[SerializeField]
		public UnityEngine.UI.Text TxtWait;
		
		private UiTipData mPrivateData = null;
		
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			// A null uiData, or one of another type, falls back to a fresh UiTipData. Assigning
			// through mData also hands the same object to the base mUIData.
			mData = uiData as UiTipData ?? new UiTipData();
			UiBinding();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
			// Unity UI draws the last sibling on top of the other children of the same parent, so
			// the tip covers panels that were opened before it.
			transform.SetAsLastSibling();
		}

		protected override void OnHide(){ 
			ModelUser.Instance.AsyncMyMoney(null);
		}

		protected override void OnClose()
		{
		}
private void UiBinding(){
			bsTip = this.CreateBindingSet<UiTip,VmTip>(VmCenter.GetVm<VmTip>());
			bsTip.Bind(TxtTitle).For(v=>v.text).To(vm=>vm.TxtTitle.Value);
			bsTip.Bind(TxtSuccessTip).For(v=>v.text).To(vm=>vm.TxtSuccessTip.Value);
			bsTip.Bind(TxtTips).For(v=>v.text).To(vm=>vm.TxtTips.Value);
			bsTip.Bind(TxtWait).For(v=>v.text).To(vm=>vm.TxtWait.Value);
			bsTip.Bind(BtnClose).For( v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsTip.Bind(BtnConfirm).For( v => v.onClick).To(vm => vm.BtnConfirm.OnBtn);
			// Binding activeSelf shows or hides whole GameObjects: SuccessTip follows IsSuccess,
			// WaitTip follows IsCheck and TxtTips follows IsTip.
			bsTip.Bind(SuccessTip.gameObject).For(v => v.activeSelf).To(vm => vm.IsSuccess.Value);
			bsTip.Bind(WaitTip.gameObject).For(v => v.activeSelf).To(vm => vm.IsCheck.Value);
			bsTip.Bind(TxtTips.gameObject).For(v => v.activeSelf).To(vm => vm.IsTip.Value);
			// Build is called once, after all the Bind declarations, to create the bindings they
			// describe.
			bsTip.Build();
		}
		
		protected override void ClearUIComponents()
		{
			TxtTitle = null;
			BtnConfirm = null;
			SuccessTip = null;
			TxtSuccessTip = null;
			TxtTips = null;
			BtnClose = null;
			WaitTip = null;
			TxtWait = null;
			
			mData = null;
		}
		
		public UiTipData Data
		{
			get
			{
				return mData;
			}
		}

		/// <summary>
		/// The getter creates and caches an empty UiTipData on its first read, so Data never
		/// returns null, even after ClearUIComponents sets mData to null. The setter writes both
		/// the base mUIData and the private cache.
		/// </summary>
		UiTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
