/*
 * Displays a text dialog with close and OK buttons, bound through Loxodon to a VmDlgTxt view model
 * obtained from VmCenter. OnInit binds the buttons' onClick to the view model handlers and the two
 * texts to its TxtContent and TxtBtn values before building the set. ClearUIComponents later drops
 * the widget references and the data.
 */
using Loxodon.Framework.Binding;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiDlgTxtData:UIPanelData
	{
	}
	
	public class UiDlgTxt:UIPanel
	{
		BindingSet<UiDlgTxt, VmDlgTxt> bindingSet;
		public const string Name = "UiDlgTxt";
		
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		[SerializeField]
		public UnityEngine.UI.Text TxtBtn;
		[SerializeField]
		public UnityEngine.UI.Text TxtNum;
		
		private UiDlgTxtData mPrivateData = null;
		
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// Null or wrongly typed data is replaced by an empty UiDlgTxtData.
			mData = uiData as UiDlgTxtData ?? new UiDlgTxtData();
			this.bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmDlgTxt>());
			this.bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			this.bindingSet.Bind(BtnOK).For(v=>v.onClick).To(vm=>vm.BtnOK.OnBtn);
			this.bindingSet.Bind(TxtNum).For(v=>v.text).To(vm=>vm.TxtContent.Value);
			this.bindingSet.Bind(TxtBtn).For(v=>v.text).To(vm=>vm.TxtBtn.Value);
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
			TxtBtn = null;
			TxtNum = null;
			
			mData = null;
		}
		
		public UiDlgTxtData Data
		{
			get
			{
				return mData;
			}
		}
		UiDlgTxtData mData
		{
			get
			{
				// Creates an empty instance on demand, so the Data property never returns null.
				return mPrivateData ?? (mPrivateData = new UiDlgTxtData());
			}
			set
			{
				// Keeps the base panel's mUIData pointing at the same object as the private field.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
