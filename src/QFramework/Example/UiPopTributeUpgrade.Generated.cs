/*
 * An upgrade popup showing the current info, the next info and the cost, with upgrade and close
 * buttons. OnInit records the panel data, using an empty UiPopTributeUpgradeData when none of that
 * type arrives. It then binds the three texts and both button clicks to the VmPopTributeUpgrade
 * from VmCenter. That model's handlers start the upgrade request or hide this panel.
 * ClearUIComponents releases all five widgets and resets the data.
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
	public class UiPopTributeUpgradeData : UIPanelData
	{
	}

	public class UiPopTributeUpgrade : UIPanel
	{
		public const string Name = "UiPopTributeUpgrade";

		[SerializeField] public UnityEngine.UI.Text TxtInfoCur;
		[SerializeField] public UnityEngine.UI.Text TxtInfoNext;
		[SerializeField] public UnityEngine.UI.Text TxtCost;
		[SerializeField] public UnityEngine.UI.Button BtnUpgrade;
		[SerializeField] public UnityEngine.UI.Button BtnClose;	

		private UiPopTributeUpgradeData mPrivateData;

		private BindingSet<UiPopTributeUpgrade, VmPopTributeUpgrade> bindingSet;
		
		protected override void ProcessMsg (int eventId, QMsg msg)
        {
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or wrongly typed uiData is replaced by a new empty data object, so mData is
			// never null here.
			mData = uiData as UiPopTributeUpgradeData ?? new UiPopTributeUpgradeData();
			this.bindingSet = this.CreateBindingSet<UiPopTributeUpgrade, VmPopTributeUpgrade>(VmCenter.GetVm<VmPopTributeUpgrade>());
			this.bindingSet.Bind(TxtInfoCur).For(v => v.text).To(vm => vm.TxtInfoCur.Value);
			this.bindingSet.Bind(TxtInfoNext).For(v => v.text).To(vm => vm.TxtInfoNext.Value);
			this.bindingSet.Bind(TxtCost).For(v => v.text).To(vm => vm.TxtCost.Value);
			// Only clicks are bound for both buttons. Their interactable state is not tied to the
			// view-model, unlike the buttons in the navigation and notify panels.
			this.bindingSet.Bind(BtnUpgrade).For(v => v.onClick).To(vm => vm.BtnUpgrade.OnBtn);
			this.bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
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
			this.TxtInfoCur=null;
			this.TxtInfoNext=null;
			this.TxtCost=null;
			this.BtnUpgrade=null;
			this.BtnClose=null;	
			// Nulling mData clears mUIData and mPrivateData. The Data getter then lazily recreates
			// an empty object.
			mData = null;
		}
		public UiPopTributeUpgradeData Data
		{
			get
			{
				return mData;
			}
		}

		private UiPopTributeUpgradeData mData
		{
			get
			{
				// Creates the data on first access, so Data returns a usable object even before
				// OnInit.
				return mPrivateData ?? (mPrivateData = new UiPopTributeUpgradeData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
