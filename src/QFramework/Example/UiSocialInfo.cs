/*
 * Connects a social-account panel's two text inputs and three buttons to the VmSocialInfo that
 * VmCenter.GetVm returns. The bindings are built once in OnInit. The view model is refreshed
 * through UpdateVm every time the panel is shown. ClearUIComponents drops the widget and data
 * references.
 */
namespace QFramework.Example
{
	using Loxodon.Framework.Binding;
	using Loxodon.Framework.Binding.Builder;
	using UnityEngine;
	using UnityEngine.UI;
	using System.Linq.Expressions;
	public class UiSocialInfo : UIPanel
	{
		BindingSet<UiSocialInfo, VmSocialInfo> bsSocial;

		
		//field
		[SerializeField] public InputField InputWechat;
		public const string Name = "UiSocialInfo";
		[SerializeField] public Button BtnClearWechat;
		[SerializeField] public InputField InputQQ;
		[SerializeField] public Button BtnClearQQ;
		[SerializeField] public Button BtnSave;

		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiSocialInfoData ?? new UiSocialInfoData();
			bsSocial = this.CreateBindingSet<UiSocialInfo, VmSocialInfo>(VmCenter.GetVm<VmSocialInfo>());
			// Two-way binding: the view model value fills the field, and the edited text is
			// written back to TxtWx only when onEndEdit fires, not on each keystroke.
			bsSocial.Bind(InputWechat).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtWx.Value);
			bsSocial.Bind(InputQQ).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtQQ.Value);
			// Shows the clear button only while hasWx is true and hides it by toggling the
			// GameObject's active state.
			bsSocial.Bind(BtnClearWechat.gameObject).For(v=>v.activeSelf).To(vm=>vm.hasWx.Value);
			bsSocial.Bind(BtnClearWechat).For(v=>v.onClick).To(vm => vm.BtnClearWx.OnBtn);
			bsSocial.Bind(BtnClearQQ.gameObject).For(v=>v.activeSelf).To(vm=>vm.hasQq.Value);
			bsSocial.Bind(BtnClearQQ).For(v=>v.onClick).To(vm => vm.BtnClearQQ.OnBtn);
			bsSocial.Bind(BtnSave).For(v=>v.onClick).To(vm => vm.BtnApply.OnBtn);
			bsSocial.Build();
			
		}
		
		protected override void OnOpen(IUIData uiData =null)
		{
		}
		
		protected override void OnShow()
		{
		 	// Runs on every show, not only once at init, so the bound fields pick up whatever
		 	// UpdateVm sets each time the panel reappears.
		 	VmCenter.GetVm<VmSocialInfo>().UpdateVm();
		}
		
		protected override void OnHide()
		{
		}

		protected override void OnClose ()
		{
		}

		protected override void ClearUIComponents ()
		{
			InputWechat = null;
			BtnClearWechat = null;
			InputQQ = null;
			BtnClearQQ = null;
			BtnSave = null;
			
			mData = null;
		}

		public UiSocialInfoData Data => mData;

		UiSocialInfoData mData
		{
			// Creates the data lazily. After ClearUIComponents sets it to null, the next read
			// returns a fresh empty UiSocialInfoData instead of null.
			get { return mPrivateData ?? (mPrivateData = new UiSocialInfoData()); }
			// Writes to both the base mUIData and the local typed copy so the two stay the same
			// object.
			set { mUIData = value; mPrivateData = value; }
		}

		UiSocialInfoData mPrivateData = null;
	}
}
