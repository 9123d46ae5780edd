/*
 * Shows a QR image whose address comes from the shared VmWxAuth view model. The binding is built
 * once in OnInit, and OnOpen adds nothing, so reopening the panel reuses it; the panel data
 * carries no fields.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiWxAuthData : UIPanelData
	{
	}

	/// <summary>
	/// WeChat official-account authorisation page: shows the QR image from VmWxAuth; the close
	/// button leaves the page (it is pushed by VmWallet).
	/// </summary>
	public class UiWxAuth : UIPanel
	{
		private BindingSet<UiWxAuth, VmWxAuth> bsWxAuth;
		public const string Name = "UiWxAuth";

		[SerializeField] public CL.AsyncSpriteLoader ImgQr;
		[SerializeField] public Button BtnClose;

		private UiWxAuthData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiWxAuthData ?? new UiWxAuthData();
			// The view model comes from VmCenter, not from the panel data, so the QR shown is
			// whatever that shared instance holds.
			bsWxAuth = this.CreateBindingSet<UiWxAuth, VmWxAuth>(VmCenter.GetVm<VmWxAuth>());
			// The loader gets the QR image's URL.
			bsWxAuth.Bind(ImgQr).For(v => v.SpriteName).To(vm => vm.SpriteAuth.Value);
			bsWxAuth.Build();
			BtnClose.onClick.AddListener(() => Navigation.Pop());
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
			ImgQr = null;
			BtnClose = null;

			// Through the setter this also clears mUIData; a later Data read then builds a fresh
			// empty UiWxAuthData instead of returning null.
			mData = null;
		}

		public UiWxAuthData Data
		{
			get
			{
				return mData;
			}
		}

		UiWxAuthData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiWxAuthData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
