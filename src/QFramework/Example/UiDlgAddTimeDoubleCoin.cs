/*
 * Backs a single-message dialog whose OK button sends WebCenter.ReqAddDoubleTime and then runs the
 * close action, so confirming also hides the panel. The panel takes its view model from VmCenter
 * during OnInit and binds the two buttons' onClick and the message text to it through a Loxodon
 * binding set. ClearUIComponents drops the widget references and resets the data through the mData
 * setter.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmDlgAddTimeDoubleCoin : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();
		public VmString TxtContent = new VmString("视频完成后，立即享受金币翻倍奖励，什么时间都可以用！");

		public VmDlgAddTimeDoubleCoin()
		{
			BtnClose.DelOnBtn = () =>
			{
				UIKit.HidePanel<UiDlgAddTimeDoubleCoin>();
				BtnClose.SetEnable(true);
			};
			BtnOK.DelOnBtn = () =>
			{
				WebCenter.ReqAddDoubleTime(BtnOK);
				// The delegate is read when OK is clicked, so assigning a different
				// BtnClose.DelOnBtn later changes what OK does after its request as well.
				BtnClose.DelOnBtn();
			};
		}
	}

	public class UiDlgAddTimeDoubleCoinData : UIPanelData
	{
	}

	public class UiDlgAddTimeDoubleCoin : UIPanel
	{
		private Loxodon.Framework.Binding.Builder.BindingSet<UiDlgAddTimeDoubleCoin, VmDlgAddTimeDoubleCoin> bindingSet;
		public const string Name = "UiDlgAddTimeDoubleCoin";
		[SerializeField] public Text TxtContent;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Button BtnClose;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgAddTimeDoubleCoinData ?? new UiDlgAddTimeDoubleCoinData();
			bindingSet = Loxodon.Framework.Binding.BehaviourBindingExtension.CreateBindingSet<UiDlgAddTimeDoubleCoin, VmDlgAddTimeDoubleCoin>(this, VmCenter.GetVm<VmDlgAddTimeDoubleCoin>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			bindingSet.Bind(this.TxtContent).For(v => v.text).To(vm => vm.TxtContent.Value);
			bindingSet.Build();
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
			TxtContent = null;
			BtnOK = null;
			BtnClose = null;
			mData = null;
		}

		public UiDlgAddTimeDoubleCoinData Data => mData;

		private UiDlgAddTimeDoubleCoinData mData
		{
			// The getter lazily creates and caches an empty data object, so Data returns an
			// instance even after ClearUIComponents has set it to null.
			get => mPrivateData ?? (mPrivateData = new UiDlgAddTimeDoubleCoinData());
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		private UiDlgAddTimeDoubleCoinData mPrivateData;
	}
}
