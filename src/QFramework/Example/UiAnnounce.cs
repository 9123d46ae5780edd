/*
 * Builds the notice pop-up view: OnInit wires its three widgets once to the VmAnnounce instance
 * taken from VmCenter, and Build activates the bindings. Text and button flow one way and the
 * toggle flows both ways. Panel data passes through the private mData property, which lazily
 * creates an empty UiAnnounceData and keeps the base mUIData in step.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiAnnounceData : UIPanelData
	{
	}

	/// <summary>
	/// The notice pop-up, bound to the shared VmAnnounce: the notice text, a "do not notify again"
	/// toggle and the close button.
	/// </summary>
	public class UiAnnounce : UIPanel
	{
		private BindingSet<UiAnnounce, VmAnnounce> bsAnnounce;
		public const string Name = "UiAnnounce";

		[SerializeField] public Text TxtNotice;
		[SerializeField] public Toggle TogNotiify;
		[SerializeField] public Button BtnClose;

		private UiAnnounceData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiAnnounceData ?? new UiAnnounceData();
			bsAnnounce = this.CreateBindingSet<UiAnnounce, VmAnnounce>(VmCenter.GetVm<VmAnnounce>());
			bsAnnounce.Bind(TxtNotice).For(v => v.text).To(vm => vm.TxtNotice.Value);
			// onValueChanged is the trigger that pushes a user tap back into TogNotiify.Value,
			// while isOn follows later changes to the model.
			bsAnnounce.Bind(TogNotiify).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogNotiify.Value).TwoWay();
			// Bound for clicks only, like UiNotify's close: VmAnnounce never re-enables BtnClose.
			bsAnnounce.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsAnnounce.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
			// Moves the panel last among its siblings so it renders above them each time it is
			// shown.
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
			TxtNotice = null;
			TogNotiify = null;
			BtnClose = null;

			mData = null;
		}

		public UiAnnounceData Data
		{
			get
			{
				return mData;
			}
		}

		UiAnnounceData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiAnnounceData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
