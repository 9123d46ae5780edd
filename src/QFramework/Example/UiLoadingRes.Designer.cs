using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiLoadingResData : UIPanelData
	{
	}

	public class UiLoadingRes : UIPanel
	{
		public const string Name = "UiLoadingRes";
		
		[SerializeField]
		public Image BarVal;
		
		private UiLoadingResData mPrivateData = null;
		
		private Loxodon.Framework.Binding.Builder.BindingSet<UiLoadingRes, global::VmLoadingRes> bindingSet;
		
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiLoadingResData ?? new UiLoadingResData();
			bindingSet = this.CreateBindingSet(global::VmCenter.GetVm<global::VmLoadingRes>());
			bindingSet.Bind(BarVal).For(v => v.fillAmount).To(vm => vm.mBarPrecent.Value);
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
			BarVal = null;
			
			mData = null;
		}
		
		public UiLoadingResData Data
		{
			get
			{
				return mData;
			}
		}
		
		private UiLoadingResData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiLoadingResData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
