using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiLogData : UIPanelData
	{
	}

	public class UiLog : UIPanel
	{
		public const string Name = "UiLog";
		
		[SerializeField]
		public Text TxtLog;
		[SerializeField]
		public Button BtnClear;
		
		private UiLogData mPrivateData = null;
		
		private Loxodon.Framework.Binding.Builder.BindingSet<UiLog, global::VmLog> bindingSet;
		
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiLogData ?? new UiLogData();
			bindingSet = this.CreateBindingSet(global::VmCenter.GetVm<global::VmLog>());
			bindingSet.Bind(BtnClear).For(v => v.onClick).To(vm => vm.OnBtnClear);
			bindingSet.Bind(TxtLog).For(v => v.text).To(vm => vm.TxtLog.Value);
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
			TxtLog = null;
			BtnClear = null;
			
			mData = null;
		}
		
		public UiLogData Data
		{
			get
			{
				return mData;
			}
		}
		
		private UiLogData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiLogData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
