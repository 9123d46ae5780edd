/*
 * Panel that shows a text tip and a close button, bound to a VmTipsCowState view model obtained
 * from VmCenter. The view model's constructor wires the close button to BlackBg.Pop, so clicking
 * it calls BlackBg.Pop instead of any method on the panel. OnInit stores the panel data and builds
 * both bindings, and the other lifecycle hooks do nothing.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmTipsCowState : VmBase
    {
        public VmBtn BtnClose = new VmBtn();
		public VmString TxtTips = new VmString();

        public VmTipsCowState()
        {
	        BtnClose.DelOnBtn= () => { BlackBg.Pop();};
        }
    }

	public class UiTipsCowStateData : UIPanelData
	{
	}

	public class UiTipsCowState : UIPanel
	{
		Loxodon.Framework.Binding.Builder.BindingSet<UiTipsCowState, VmTipsCowState> bindingSet;
		public const string Name = "UiTipsCowState";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Text TxtTips;
		
		private UiTipsCowStateData mPrivateData = null;
		
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to an empty UiTipsCowStateData when uiData is null or of another type.
			mData = uiData as UiTipsCowStateData ?? new UiTipsCowStateData();
			bindingSet = this.CreateBindingSet<UiTipsCowState,VmTipsCowState>(VmCenter.GetVm<VmTipsCowState>());
			bindingSet.Bind(BtnClose).For( v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(TxtTips).For( v => v.text).To(vm => vm.TxtTips.Value);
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
			TxtTips = null;
			
			mData = null;
		}
		
		public UiTipsCowStateData Data
		{
			get
			{
				return mData;
			}
		}

		UiTipsCowStateData mData
		{
			get
			{
				// Lazily creates the data, so Data stays non-null after ClearUIComponents clears
				// it.
				return mPrivateData ?? (mPrivateData = new UiTipsCowStateData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
