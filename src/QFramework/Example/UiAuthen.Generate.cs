/*
 * Authentication panel. On init, it stores the passed UiAuthenData, or a new one, and binds its
 * name input and apply button to the VmAuthen that VmCenter returns. The input's text flows to
 * TxtRealName. The button's interactable state and its clicks follow the view model's BtnApply.
 */
using System;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QF.Res;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	// Generate Id:38a78f71-06e2-4afe-8714-a49f31422e05
	public class UiAuthen : UIPanel
	{
		private BindingSet<UiAuthen, VmAuthen> bsAuth;
		public const string Name = "UiAuthen";
		
		[SerializeField] public InputField InputName;
		[SerializeField] public Button BtnApply;
		
		private UiAuthenData mPrivateData = null;
		
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiAuthenData ?? new UiAuthenData();
			UiBinding();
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

		void UiBinding()
		{
			bsAuth = this.CreateBindingSet<UiAuthen, VmAuthen>(VmCenter.GetVm<VmAuthen>());
			// The second lambda names onEndEdit as the event on which the edited text is pushed
			// back to TxtRealName.
			bsAuth.Bind( InputName).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtRealName.Value);
			bsAuth.Bind( BtnApply).For(v => v.interactable).To(vm => vm.BtnApply.Interactable.Value);
			bsAuth.Bind( BtnApply).For( v => v.onClick).To( vm => vm.BtnApply.OnBtn);
			// Nothing is bound until Build runs, so every Bind call has to come before it.
			bsAuth.Build();
		}
		
		protected override void ClearUIComponents()
		{
			InputName = null;
			
			BtnApply = null;
			
			mData = null;
		}
		
		public UiAuthenData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiAuthenData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiAuthenData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
