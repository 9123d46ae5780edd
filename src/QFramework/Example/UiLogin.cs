/*
 * Login panel that, on init, wires its serialized Unity UI widgets to a VmLogin view model through
 * a Loxodon binding set. The bindings cover button interactability and clicks, visibility of the
 * Android phone button and the iOS button area, a two-way agreement toggle and a code label. The
 * open, show, hide and close hooks do nothing, and ClearUIComponents drops all ten widget
 * references and the panel data.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiLogin : UIPanel
	{
		private BindingSet<UiLogin, VmLogin> bsLogin;
		public const string Name = "UiLogin";

		[SerializeField] public Text TxtCode;
		[SerializeField] public Button BtnLoginWechat;
		[SerializeField] public Button BtnAndroidPhone;
		[SerializeField] public RectTransform IosBtnArea;
		[SerializeField] public Button SignInWithAppleButton;

		[SerializeField] public Button BtnLoginTourist;
		[SerializeField] public Button BtnLoginPhone;
		[SerializeField] public Toggle Toggle;
		[SerializeField] public Button BtnService;
		[SerializeField] public Button BtnPrivacy;

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or differently typed uiData falls back to a fresh UiLoginData; assigning
			// through mData also stores it in the base mUIData.
			mData = uiData as UiLoginData ?? new UiLoginData();
			// The view model is fetched from VmCenter rather than created here, so the panel
			// reflects whatever state VmCenter hands back for VmLogin.
			bsLogin = this.CreateBindingSet<UiLogin, VmLogin>(VmCenter.GetVm<VmLogin>());

			// Each button gets two bindings: interactable follows the view model's Interactable
			// value, and onClick invokes its OnBtn.
			bsLogin.Bind(BtnLoginWechat).For(v => v.interactable).To(vm => vm.BtnLogin.Interactable.Value);
			bsLogin.Bind(BtnLoginWechat).For(v => v.onClick).To(vm => vm.BtnLogin.OnBtn);

			bsLogin.Bind(BtnLoginPhone).For(v => v.interactable).To(vm => vm.BtnPhone.Interactable.Value);
			bsLogin.Bind(BtnLoginPhone).For(v => v.onClick).To(vm => vm.BtnPhone.OnBtn);

			bsLogin.Bind(BtnLoginTourist).For(v => v.interactable).To(vm => vm.BtnTourist.Interactable.Value);
			bsLogin.Bind(BtnLoginTourist).For(v => v.onClick).To(vm => vm.BtnTourist.OnBtn);

			// The Android phone button is shown or hidden through its GameObject's activeSelf from
			// AndShow, separately from its interactable binding.
			bsLogin.Bind(BtnAndroidPhone.gameObject).For(v => v.activeSelf).To(vm => vm.AndShow.Value);
			bsLogin.Bind(BtnAndroidPhone).For(v => v.interactable).To(vm => vm.BtnAndroidPhone.Interactable.Value);
			bsLogin.Bind(BtnAndroidPhone).For(v => v.onClick).To(vm => vm.BtnAndroidPhone.OnBtn);

			bsLogin.Bind(IosBtnArea.gameObject).For(v => v.activeSelf).To(vm => vm.IosShow.Value);

			bsLogin.Bind(BtnService).For(v => v.interactable).To(vm => vm.BtnService.Interactable.Value);
			bsLogin.Bind(BtnService).For(v => v.onClick).To(vm => vm.BtnService.OnBtn);

			bsLogin.Bind(BtnPrivacy).For(v => v.interactable).To(vm => vm.BtnPrivacy.Interactable.Value);
			bsLogin.Bind(BtnPrivacy).For(v => v.onClick).To(vm => vm.BtnPrivacy.OnBtn);


			// isOn is written from UserAgree, and onValueChanged is the trigger that pushes the
			// user's change back into UserAgree, making this the only two-way binding in the
			// panel.
			bsLogin.Bind(Toggle).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.UserAgree.Value);

			bsLogin.Bind(TxtCode).For(v => v.text).To(vm => vm.TxtCode.Value);

			// None of the bindings declared above take effect until Build runs.
			bsLogin.Build();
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
			TxtCode = null;
			BtnLoginWechat = null;
			BtnAndroidPhone = null;
			IosBtnArea = null;
			SignInWithAppleButton = null;
			BtnLoginTourist = null;
			BtnLoginPhone = null;
			Toggle = null;
			BtnService = null;
			BtnPrivacy = null;

			// Going through the mData setter nulls both mUIData and mPrivateData; a later Data
			// read then lazily creates an empty UiLoginData.
			mData = null;
		}

		private UiLoginData mPrivateData = null;

		public UiLoginData Data
		{
			get { return mData; }
		}

		UiLoginData mData
		{
			// Creates and caches a default instance on first read, so Data never returns null.
			get { return mPrivateData ?? (mPrivateData = new UiLoginData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
