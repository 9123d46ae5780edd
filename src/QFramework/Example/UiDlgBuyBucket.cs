/*
 * Backs a purchase confirmation dialog. Close hides the panel through UIKit. OK hands the whole
 * view model to ModelUser.Instance.AsyncBuyOne. The panel binds its two buttons and its number
 * label to the VmCenter-supplied view model during OnInit, and ClearUIComponents resets references
 * and data.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmUiDlgBuyBucket : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();
		public VmString TxtContent = new VmString();

		public VmUiDlgBuyBucket()
		{
			BtnClose.DelOnBtn = () => { UIKit.HidePanel<UiDlgBuyBucket>(); };
			// The model receives the whole instance, including mItemBucket and BuyNum; nothing in
			// this class assigns those two fields.
			BtnOK.DelOnBtn = () => { ModelUser.Instance.AsyncBuyOne(this); };
		}

		public ItemBucket mItemBucket;
		public int BuyNum;
	}

	public class UiDlgBuyBucketData : UIPanelData
	{
	}

	public class UiDlgBuyBucket : UIPanel
	{
		private Loxodon.Framework.Binding.Builder.BindingSet<UiDlgBuyBucket, VmUiDlgBuyBucket> bindingSet;
		public const string Name = "UiDlgBuyBucket";
		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Text TxtNum;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgBuyBucketData ?? new UiDlgBuyBucketData();
			bindingSet = Loxodon.Framework.Binding.BehaviourBindingExtension.CreateBindingSet<UiDlgBuyBucket, VmUiDlgBuyBucket>(this, VmCenter.GetVm<VmUiDlgBuyBucket>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// The panel's TxtNum label shows the view model's TxtContent, which is created here
			// with no initial text.
			bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtContent.Value);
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
			BtnOK = null;
			TxtNum = null;
			// Setting null here clears both the base mUIData and the cached copy, and a later read
			// of Data makes a fresh empty object.
			mData = null;
		}

		public UiDlgBuyBucketData Data => mData;

		private UiDlgBuyBucketData mData
		{
			get => mPrivateData ?? (mPrivateData = new UiDlgBuyBucketData());
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		private UiDlgBuyBucketData mPrivateData;
	}
}
