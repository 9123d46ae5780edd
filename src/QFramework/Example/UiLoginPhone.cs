/*
 * Phone login panel that binds its input fields, labels and the verify-code and confirm buttons to
 * a VmLoginPhone view model during init, and hides the clear button each time it is shown. Panel
 * data follows a lazy, never-null pattern, and ClearUIComponents releases every serialized
 * reference.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiLoginPhoneData : UIPanelData
	{
	}

	public class UiLoginPhone : UIPanel
	{
		private BindingSet<UiLoginPhone, VmLoginPhone> bsPhone;

		public const string Name = "UiLoginPhone";
		[SerializeField] public RectTransform InputPanel;
		[SerializeField] public Text TxtPhoneNum;
		[SerializeField] public Text TxtPhonePw;
		[SerializeField] public InputField InputPhone;
		[SerializeField] public InputField InputPassword;

		[SerializeField] public Text Placeholder;

		[SerializeField] public Button BtnVerifyCode;
		[SerializeField] public Text TxtVerifyCode;

		[SerializeField] public Button BtnClear;

		[SerializeField] public Button BtnConfirmLogin;
		[SerializeField] public Text TxtConfirmLogin;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiLoginPhoneData ?? new UiLoginPhoneData();
			bsPhone = this.CreateBindingSet<UiLoginPhone, VmLoginPhone>(VmCenter.GetVm<VmLoginPhone>());


			// The typed text reaches TxtPhone only when onEndEdit fires, not on each keystroke,
			// while changes made to TxtPhone in the view model are written back into the field.
			bsPhone.Bind(InputPhone).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtPhone.Value);
			// The password field is two-way bound to the view model's TxtCode, also committed at
			// end of edit.
			bsPhone.Bind(InputPassword).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtCode.Value);
			// Placeholder text is one-way, driven by TxtPhonePwInput.
			bsPhone.Bind(Placeholder).For(v => v.text).To(vm => vm.TxtPhonePwInput.Value);
			bsPhone.Bind(TxtPhonePw).For(v => v.text).To(vm => vm.TxtPhonePw.Value);

			bsPhone.Bind(BtnVerifyCode).For(v => v.interactable).To(vm => vm.BtnVerifyCode.Interactable.Value);
			bsPhone.Bind(BtnVerifyCode).For(v => v.onClick).To(vm => vm.BtnVerifyCode.OnBtn);

			bsPhone.Bind(BtnConfirmLogin).For(v => v.interactable).To(vm => vm.BtnConfirmLogin.Interactable.Value);
			bsPhone.Bind(BtnConfirmLogin).For(v => v.onClick).To(vm => vm.BtnConfirmLogin.OnBtn);

			bsPhone.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
			// BtnClear is hidden on every show, whatever its state when the panel was last hidden;
			// nothing in this panel turns it back on.
			BtnClear.gameObject.SetActive(false);
		}

		protected override void OnHide()
		{
		}

		protected override void OnClose()
		{
		}

		protected override void ClearUIComponents()
		{
			InputPanel = null;
			TxtPhoneNum = null;
			TxtPhonePw = null;
			InputPhone = null;
			InputPassword = null;
			Placeholder = null;
			BtnVerifyCode = null;
			TxtVerifyCode = null;
			BtnClear = null;
			BtnConfirmLogin = null;
			TxtConfirmLogin = null;
			// Nulling mData through its setter also clears the base mUIData.
			mData = null;
		}

		private UiLoginPhoneData mPrivateData = null;

		public UiLoginPhoneData Data
		{
			get { return mData; }
		}

		UiLoginPhoneData mData
		{
			// Creates and caches an empty data object on first read, so Data never returns null.
			get { return mPrivateData ?? (mPrivateData = new UiLoginPhoneData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
