/*
 * Displays a dialog with close and OK buttons and one text, bound through Loxodon to a
 * VmUiDlgSellOK view model obtained from VmCenter. OnInit stores the panel data, binds both
 * buttons' onClick to the view model handlers and TxtNum's text to the view model's TxtContent
 * value, then builds the set.
 */
using Loxodon.Framework.Binding;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiDlgSellOKData:UIPanelData
	{
	}
	
	public class UiDlgSellOK:UIPanel
	{
		BindingSet<UiDlgSellOK, VmUiDlgSellOK> bindingSet;
		public const string Name = "UiDlgSellOK";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		[SerializeField]
		public UnityEngine.UI.Text TxtNum;
		
		private UiDlgSellOKData mPrivateData = null;
		
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// Null or wrongly typed data is replaced by an empty UiDlgSellOKData.
			mData = uiData as UiDlgSellOKData ?? new UiDlgSellOKData();
			this.bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmUiDlgSellOK>());
			this.bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			this.bindingSet.Bind(BtnOK).For(v=>v.onClick).To(vm=>vm.BtnOK.OnBtn);
			this.bindingSet.Bind(TxtNum).For(v=>v.text).To(vm=>vm.TxtContent.Value);
			// Bindings are applied only once Build runs.
			this.bindingSet.Build();
		}
		protected override void OnOpen(IUIData uiData = null)
		{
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
			BtnClose = null;
			BtnOK = null;
			TxtNum = null;
			
			mData = null;
		}
		
		public UiDlgSellOKData Data
		{
			get
			{
				return mData;
			}
		}
		UiDlgSellOKData mData
		{
			get
			{
				// Creates an empty instance on demand, so reads after ClearUIComponents still
				// return an object.
				return mPrivateData ?? (mPrivateData = new UiDlgSellOKData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
