/*
 * A generated panel for the user agreement screen. OnInit stores the panel data, then binds the
 * onClick of each of the five buttons to OnBtn on the matching VmBtn of the VmUserAgree fetched
 * from VmCenter. The other lifecycle hooks are empty, and ClearUIComponents nulls the buttons and
 * the data.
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
	public class UiUserAgree : UIPanel
	{
		BindingSet<UiUserAgree, VmUserAgree> bsAgree;
		public const string Name = "UiUserAgree";
 		[SerializeField] public UnityEngine.UI.Button BtnService;
		[SerializeField] public UnityEngine.UI.Button BtnPrivacy;
		[SerializeField] public UnityEngine.UI.Button BtnDisagree;
		[SerializeField] public UnityEngine.UI.Button BtnAgree;
		[SerializeField] public UnityEngine.UI.Button BtnClose;
		  		UiUserAgreeData mPrivateData;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		protected override void OnInit(QFramework.IUIData uiData = null)
		{
			// A missing or differently typed uiData falls back to a new UiUserAgreeData, and
			// assigning through mData also sets the base mUIData.
			mData = uiData as UiUserAgreeData ?? new UiUserAgreeData();
			bsAgree=this.CreateBindingSet<UiUserAgree, VmUserAgree>(VmCenter.GetVm<VmUserAgree>());
			
			// Reflection builds an Action bound to this VmBtn instance's OnBtn, so a click calls
			// the handler of that button model.
			bsAgree.Bind (BtnService).For (v => v.onClick).To (vm => (Action)typeof (VmBtn).GetMethod ("OnBtn").CreateDelegate (typeof(Action),vm.BtnService));
			bsAgree.Bind (BtnPrivacy).For (v => v.onClick).To (vm => (Action)typeof (VmBtn).GetMethod ("OnBtn").CreateDelegate (typeof(Action),vm.BtnPrivacy));
			bsAgree.Bind (BtnDisagree).For (v => v.onClick).To (vm => (Action)typeof (VmBtn).GetMethod ("OnBtn").CreateDelegate (typeof(Action),vm.BtnDisAgree));
			bsAgree.Bind (BtnAgree).For (v => v.onClick).To (vm => (Action)typeof (VmBtn).GetMethod ("OnBtn").CreateDelegate (typeof(Action),vm.BtnAgree));
			bsAgree.Bind (BtnClose).For (v => v.onClick).To (vm => (Action)typeof (VmBtn).GetMethod ("OnBtn").CreateDelegate (typeof(Action),vm.BtnClose));
			bsAgree.Build();

		}

		protected override void OnOpen(QFramework.IUIData uiData = null)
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
			BtnService = null;
			BtnPrivacy = null;
			BtnDisagree = null;
			BtnAgree = null;
			BtnClose = null;
			mData = null;
		}
		
		public UiUserAgreeData Data
		{
			get
			{
				return mData;
			}
		}
		UiUserAgreeData mData
		{
			// The getter creates the data on first read, so Data does not return null even before
			// OnInit or after ClearUIComponents sets it to null.
			get { return mPrivateData ?? (mPrivateData = new UiUserAgreeData ()); }
			set
			{
				// Both fields are written, so the base panel and this typed accessor hold the same
				// object.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
