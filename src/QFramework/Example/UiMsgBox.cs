/*
 * Shows a message list whose contents come from the shared VmMsgBox. OnInit binds the ListMsg
 * CUiList's ListVm to that view model's mList value. Panel data follows the lazily created mData
 * pattern, with the setter mirroring into mUIData.
 */
using Loxodon.Framework.Binding;
using GameFramework;
using GameFramework.Event;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;

namespace QFramework.Example
{
	public class UiMsgBoxData : UIPanelData
	{
	}
	public class UiMsgBox : UIPanel
	{
		public const string Name = "UiMsgBox";

		[UnityEngine.SerializeField] public UiItemMsg ItemMsg;
        public CL.CUiList ListMsg;
        private UiMsgBoxData mPrivateData;
        Loxodon.Framework.Binding.Builder.BindingSet<UiMsgBox, VmMsgBox> bsBox;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			// Null or mismatched uiData is replaced by an empty UiMsgBoxData.
			mData = uiData as UiMsgBoxData ?? new UiMsgBoxData();
            bsBox = this.CreateBindingSet<UiMsgBox, VmMsgBox>(VmCenter.GetVm<VmMsgBox>());
            // The bindings take effect only after bsBox.Build on the next line.
            bsBox.Bind(ListMsg).For(v => v.ListVm).To(vm => vm.mList.Value);
            bsBox.Build();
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
			ItemMsg = null;
			// Assigning null through the setter clears both mUIData and mPrivateData.
			mData = null;
		}

		public UiMsgBoxData Data => mData;
		
		UiMsgBoxData mData
		{
			get
			{
				// A new empty instance is created on first read, so Data stays non-null.
				return mPrivateData ?? (mPrivateData = new UiMsgBoxData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
