/*
 * Shows a message in detail: a main title, a message title and the message body. OnInit stores the
 * panel data, using a fresh UiMsgDetailData when none of that type is given. It then binds the
 * three texts to the VmMsgDetail returned by VmCenter. ClearUIComponents later releases the
 * widgets and resets the data. The private mData property keeps the base mUIData and the local
 * mPrivateData in step.
 */
using System.Linq.Expressions;
using UnityEngine;
using QFramework;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Views;

namespace QFramework.Example
{
	public class UiMsgDetailData : UIPanelData
	{
	}

	public class UiMsgDetail : UIPanel
	{
		public const string Name = "UiMsgDetail";

		[SerializeField] public UnityEngine.UI.Text TxtTitle;
		[SerializeField] public UnityEngine.UI.Text TxtMsgTitle;
		[SerializeField] public UnityEngine.UI.Text TxtMsgDetail;
	
		private UiMsgDetailData mPrivateData;

		private BindingSet<UiMsgDetail, VmMsgDetail> bsDetail;	
		
		protected override void ProcessMsg (int eventId, QMsg msg)
        {
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// The "as" cast followed by "??" turns a null or foreign data object into an empty
			// UiMsgDetailData.
			mData = uiData as UiMsgDetailData ?? new UiMsgDetailData();
			this.bsDetail = this.CreateBindingSet<UiMsgDetail, VmMsgDetail>(VmCenter.GetVm<VmMsgDetail>());
			this.bsDetail.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtMainTitle.Value);
			this.bsDetail.Bind(TxtMsgTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			this.bsDetail.Bind(TxtMsgDetail).For(v => v.text).To(vm => vm.TxtDetail.Value);
			this.bsDetail.Build();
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
			this.TxtTitle=null;
			this.TxtMsgTitle=null;
			this.TxtMsgDetail=null;
						
			// Setting mData to null clears both mUIData and mPrivateData. The next read of Data
			// then creates a new empty object rather than returning null.
			mData = null;
		}
		

public UiMsgDetailData Data
		{
			get
			{
				return mData;
			}
		}

		private UiMsgDetailData mData
		{
			get
			{
				// The data is created lazily on first read, so Data never yields null.
				return mPrivateData ?? (mPrivateData = new UiMsgDetailData());
			}
			set
			{
				// Each assignment also goes to the base mUIData field, so the base panel sees the
				// same object.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
	}
