/*
 * Backs a confirm dialog with two fixed prompt strings. The view model owns the texts and button
 * actions: close pops BlackBg, and OK passes its own button view model to
 * WebCenter.ReqLuckDrawAdd. On init, the panel fetches that view model from VmCenter and binds
 * both buttons' onClick and both Text fields to it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmDlgAddNumLuckDraw : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();
		public VmString TxtContent = new VmString("是否观看视频兑换5张转盘券？");
		public VmString TxtTips = new VmString("每天晚上20点整重置视频次数（剩余14次）");

		public VmDlgAddNumLuckDraw()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
			};
			BtnOK.DelOnBtn = () =>
			{
				Debug.Log("BtnOK");
				WebCenter.ReqLuckDrawAdd(BtnOK);
			};
		}
	}

	public class UiDlgAddNumLuckDrawData : UIPanelData
	{
	}

	public class UiDlgAddNumLuckDraw : UIPanel
	{
		private Loxodon.Framework.Binding.Builder.BindingSet<UiDlgAddNumLuckDraw, VmDlgAddNumLuckDraw> bindingSet;
		public const string Name = "UiDlgAddNumLuckDraw";
		[SerializeField] public Button BtnClose;
		[SerializeField] public Text TxtContent;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Text TxtTips;

		protected override void OnInit(IUIData uiData = null)
		{
			// A missing or wrongly typed uiData yields a fresh empty data object, so mData is set
			// to a real instance before binding.
			mData = uiData as UiDlgAddNumLuckDrawData ?? new UiDlgAddNumLuckDrawData();
			// The view model comes from VmCenter rather than being built here, so the actions and
			// strings set in VmDlgAddNumLuckDraw are what the widgets use once Build runs.
			bindingSet = Loxodon.Framework.Binding.BehaviourBindingExtension.CreateBindingSet<UiDlgAddNumLuckDraw, VmDlgAddNumLuckDraw>(this, VmCenter.GetVm<VmDlgAddNumLuckDraw>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			bindingSet.Bind(TxtContent).For(v => v.text).To(vm => vm.TxtContent.Value);
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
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
			BtnClose = null;
			TxtContent = null;
			BtnOK = null;
			TxtTips = null;
			// This null goes through the mData setter, clearing both the base mUIData and the
			// cached copy; the next read of Data builds a new empty instance.
			mData = null;
		}

		public UiDlgAddNumLuckDrawData Data => mData;

		private UiDlgAddNumLuckDrawData mData
		{
			get => mPrivateData ?? (mPrivateData = new UiDlgAddNumLuckDrawData());
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		private UiDlgAddNumLuckDrawData mPrivateData;
	}
}
