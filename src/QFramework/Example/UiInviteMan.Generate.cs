/*
 * Builds the invite-contact panel. OnInit keeps the passed panel data, or a new UiInviteManData
 * when none of that type is given. It then binds the serialized buttons, texts, sprite loader and
 * toggles to the VmInviteMan instance taken from VmCenter. Button clicks and interactable states,
 * texts and the icon sprite name come from the view model, while the two display toggles also
 * write user changes back. OnShow brings the panel to the front and recolours the Wx and QQ number
 * texts when ModelUser holds those accounts.
 */
using System;
using UnityEngine;
using UniRx;
using QFramework;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;

namespace QFramework.Example
{
	public class UiInviteMan : UIPanel
	{
		 public AsyncSpriteLoader Icon;
		private BindingSet<UiInviteMan, VmInviteMan> bsInviter;
		public const string Name = "UiInviteMan";
		
		[SerializeField]
		public UnityEngine.UI.Text TxtName;
		[SerializeField]
		public UnityEngine.UI.Text TxtId;
		[SerializeField]
		public UnityEngine.UI.Toggle TogWxDisplay;
		[SerializeField]
		public UnityEngine.UI.Text TxtWxNum;
		[SerializeField]
		public UnityEngine.UI.Button BtnCopyWx;
		[SerializeField]
		public UnityEngine.UI.Toggle TogQQDisplay;
		[SerializeField]
		public UnityEngine.UI.Text TxtQQNum;
		[SerializeField]
		public UnityEngine.UI.Button BtnCopyQQ;
		[SerializeField]
		public UnityEngine.UI.Button BtnSetMyInfo;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		
		private UiInviteManData mPrivateData = null;
		
		
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// The as-cast gives null for missing or differently typed data, so the fallback keeps
			// mData non-null. The setter also copies the value to the base mUIData.
			mData = uiData as UiInviteManData ?? new UiInviteManData();
			UiBinding();
		}
		protected override void OnOpen(IUIData uiData = null)
		{
		}
		
		protected override void OnShow()
		{
			// Moving the panel to the end of its parent's children draws it over its siblings.
			transform.SetAsLastSibling();
			// Each number text keeps its editor colour unless the matching account string is
			// non-empty.
			if (MonoSingleton<ModelUser>.Instance.InviteInfo.wx_account.IsNotNullAndEmpty()) {
				TxtWxNum.color = new Color(0, 0, 0, 255);
			}
			if (MonoSingleton<ModelUser>.Instance.InviteInfo.qq_account.IsNotNullAndEmpty()) {
				TxtQQNum.color = new Color(0, 0, 0, 255);
			}
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
		}
		void UiBinding()
		{
			bsInviter = BehaviourBindingExtension.CreateBindingSet<UiInviteMan, VmInviteMan>(this, VmCenter.GetVm<VmInviteMan>());
			
			bsInviter.Bind(BtnCopyWx).For(v => v.interactable).To(vm => vm.BtnCopyWx.Interactable.Value);
			bsInviter.Bind(BtnCopyWx).For(v => v.onClick).To(vm => vm.BtnCopyWx.OnBtn);
			bsInviter.Bind(BtnCopyQQ).For(v => v.interactable).To(vm => vm.BtnCopyQQ.Interactable.Value);
			bsInviter.Bind(BtnCopyQQ).For(v => v.onClick).To(vm => vm.BtnCopyQQ.OnBtn);
			bsInviter.Bind(BtnSetMyInfo).For(v => v.onClick).To(vm => vm.BtnSetMyInfo.OnBtn);
			bsInviter.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsInviter.Bind(Icon).For(v => v.SpriteName).To(vm => vm.SpriteIcon.Value);
			bsInviter.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bsInviter.Bind(TxtId).For(v => v.text).To(vm => vm.TxtId.Value);
			bsInviter.Bind(TxtWxNum).For(v => v.text).To(vm => vm.TxtWxNum.Value);
			bsInviter.Bind(TxtQQNum).For(v => v.text).To(vm => vm.TxtQQNum.Value);
			
			
			
			// The second expression names the toggle event that writes isOn changes back to
			// HasWxNum, so this binding runs both ways.
			bsInviter.Bind(TogWxDisplay).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.HasWxNum.Value);
			bsInviter.Bind(TogQQDisplay).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.HasQqNum.Value);
			
			// The bindings declared above take effect only once Build runs.
			bsInviter.Build();
		}
		protected override void ClearUIComponents()
		{	
			TxtName = null;
			TxtId = null;
			TogWxDisplay = null;
			TxtWxNum = null;
			BtnCopyWx = null;
			TogQQDisplay = null;
			TxtQQNum = null;
			BtnCopyQQ = null;
			BtnSetMyInfo = null;
			BtnClose = null;
			
			// After this, reading Data creates a fresh empty instance through the lazy getter,
			// while the base mUIData stays null.
			mData = null;
		}
		
		public UiInviteManData Data => mData;
		
		
		UiInviteManData mData
		{
			get
			{
				// Creates an empty data object on first read, so Data never returns null.
				return (mPrivateData == null) ? (mPrivateData = new UiInviteManData()) : mPrivateData;
			}
			
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
