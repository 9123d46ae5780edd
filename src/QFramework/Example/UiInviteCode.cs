/*
 * An invite-code entry panel that binds its close button, save button and text field to a
 * VmInviteCode view model from VmCenter, and comes to the front each time it is shown. The save
 * button's interactable state is driven by the view model, which lets the view model's save
 * handler re-enable it after rejecting empty input.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;


namespace QFramework.Example
{
	public class UiInviteCodeData : UIPanelData
	{
	}
	public class UiInviteCode : UIPanel
	{
		public const string Name = "UiInviteCode";

      


		[SerializeField] public InputField InputField;

		[SerializeField] public Button BtnSave;

		[SerializeField] public Button BtnClean;

		[SerializeField] public Button BtnClose;

		BindingSet<UiInviteCode,VmInviteCode> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		private UiInviteCodeData mPrivateData;

		public UiInviteCodeData Data => mData;

		private UiInviteCodeData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiInviteCodeData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiInviteCodeData ?? new UiInviteCodeData();
			
			bindingSet = this.CreateBindingSet<UiInviteCode, VmInviteCode>(VmCenter.GetVm<VmInviteCode>());
			
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.DelOnBtn);
           bindingSet.Bind(BtnSave).For(v => v.interactable).To(vm => vm.BtnSave.Interactable.Value);
            bindingSet.Bind(BtnSave).For(v => v.onClick).To(vm => vm.BtnSave.DelOnBtn);

			// This binding runs both ways: view-model text flows into the field, and the field's
			// text is written back only when onEndEdit fires, not on every keystroke.
			bindingSet.Bind(InputField).For(v => v.text, v=>v.onEndEdit).To(vm => vm.TxtInput.Value).TwoWay();
            bindingSet.Build();
        }
		

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
			// Moving to the last sibling draws the panel above its siblings under the same parent.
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
	
			InputField = null;
			
			BtnSave = null;
			
			BtnClean = null;
			
			BtnClose = null;

			mData = null;
		}
	}
}
