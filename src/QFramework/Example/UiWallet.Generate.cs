/*
 * A generated wallet panel and its empty data class. OnInit binds the option list, three buttons
 * and three texts to the VmWallet from VmCenter. The view model then drives what is shown, and
 * each button click runs OnBtn on its VmBtn. The buttons' interactable flags follow each VmBtn's
 * Interactable value. Hiding the panel asks VmMine to refresh the user's money.
 */
using Loxodon.Framework.Binding.Binders;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Binding.Reflection;
using Loxodon.Framework.Views;
using System;
using UnityEngine;
using UnityEngine.UI;
using QFramework;


namespace QFramework.Example
{
	public class UiWalletData : UIPanelData
	{
	}
	public class UiWallet : UIPanel
	{
		BindingSet<UiWallet, VmWallet> bindingSet;
		public CL.CUiList ListMoney;
		public const string Name = "UiWallet";
 		[SerializeField] public UnityEngine.UI.Button BtnBonusDetails;
		[SerializeField] public UnityEngine.UI.Text TxtMine;
		[SerializeField] public UnityEngine.UI.Button BtnGetMoney;
		[SerializeField] public UnityEngine.UI.Text TxtGoBind;
		[SerializeField] public UiItemWallet BtnMoney;
		[SerializeField] public UnityEngine.UI.Text TxtTips;
		[SerializeField] public UnityEngine.UI.Text TxtTipsDetail;
		[SerializeField] public UnityEngine.UI.Button BtnWitdraw;
		  		UiWalletData mPrivateData;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		protected override void OnInit(QFramework.IUIData uiData = null)
		{
			// Any uiData that is not a UiWalletData is replaced by a new UiWalletData.
			mData = uiData as UiWalletData ?? new UiWalletData();
			bindingSet=this.CreateBindingSet<UiWallet, VmWallet>(VmCenter.GetVm<VmWallet>());
			
			// ListVm receives the items in vm.mList, which VmWallet.UpdateVm fills from the
			// server's withdraw options.
			bindingSet.Bind(ListMoney).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(BtnBonusDetails).For(v => v.interactable).To(vm=> vm.BtnDetails.Interactable.Value);
			bindingSet.Bind (BtnBonusDetails).For (v => v.onClick).To (vm => (Action)typeof (VmBtn).GetMethod ("OnBtn").CreateDelegate (typeof(Action),vm.BtnDetails));
			bindingSet.Bind(BtnGetMoney).For(v => v.interactable).To(vm=> vm.BtnGetMoney.Interactable.Value);
			bindingSet.Bind (BtnGetMoney).For (v => v.onClick).To (vm => (Action)typeof (VmBtn).GetMethod ("OnBtn").CreateDelegate (typeof(Action),vm.BtnGetMoney));
			// VmWallet's withdraw checks set BtnWithdraw's Interactable back to true on each early
			// return, and this one-way binding shows that on the button.
			bindingSet.Bind(BtnWitdraw).For(v => v.interactable).To(vm=> vm.BtnWithdraw.Interactable.Value);
			bindingSet.Bind (BtnWitdraw).For (v => v.onClick).To (vm => (Action)typeof (VmBtn).GetMethod ("OnBtn").CreateDelegate (typeof(Action),vm.BtnWithdraw));
			// The bind hint shares BtnGetMoney's Interactable flag, which UpdateVm sets from
			// authentication == 0. The hint is therefore visible while that flag is true.
			bindingSet.Bind (TxtGoBind.gameObject).For(v => v.activeSelf).To(vm => vm.BtnGetMoney.Interactable.Value);
			bindingSet.Bind (TxtMine).For(v => v.text).To(vm => vm.TxtMine.Value);
			bindingSet.Bind (TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Bind (TxtTipsDetail).For(v => v.text).To(vm => vm.TxtTipsDetail.Value);
			bindingSet.Build();

		}

		protected override void OnOpen(QFramework.IUIData uiData = null)
		{
		}
		protected override void OnShow()
		{
		}
		protected override void OnHide()
		{
			//刷新我的界面数据
			VmCenter.GetVm<VmMine>().UpdateMyMoney();
		}
		protected override void OnClose()
		{
		}
		protected override void ClearUIComponents()
		{	
			BtnBonusDetails = null;
			TxtMine = null;
			BtnGetMoney = null;
			TxtGoBind = null;
			BtnMoney = null;
			TxtTips = null;
			TxtTipsDetail = null;
			BtnWitdraw = null;
			mData = null;
		}
		
		public UiWalletData Data
		{
			get
			{
				return mData;
			}
		}
		UiWalletData mData
		{
			// Reading never returns null because the getter creates the data lazily, and setting
			// also updates the base mUIData.
			get { return mPrivateData ?? (mPrivateData = new UiWalletData ()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
