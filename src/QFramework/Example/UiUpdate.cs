/*
 * The update prompt panel. OnInit binds the close and update buttons and the detail text to the
 * shared VmUpdate from VmCenter. OnShow moves the panel to the end of its parent's children each
 * time it is shown. ClearUIComponents releases the widgets. The mData property caches UiUpdateData
 * lazily in the same way as the tribute panel.
 */
using CL;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiUpdate : UIPanel
	{
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text Text;
		[SerializeField]
		public Button BtnUpdate;
		private BindingSet<UiUpdate, VmUpdate> bsUpdate;
		public const string Name = "UiUpdate";
		
		private UiUpdateData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			// Any argument that is not a UiUpdateData is replaced by an empty default.
			mData = uiData as UiUpdateData ?? new UiUpdateData();
			bsUpdate = this.CreateBindingSet(VmCenter.GetVm<VmUpdate>());
			bsUpdate.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsUpdate.Bind(BtnUpdate).For(v => v.onClick).To(vm => vm.BtnUpdate.OnBtn);
			bsUpdate.Bind(Text).For(v => v.text).To(vm => vm.TxtDetail.Value);
			bsUpdate.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
		}
		
		protected override void OnShow()
		{
			// In Unity UI, later siblings draw over earlier ones, so this keeps the prompt above
			// the other panels under the same parent.
			this.transform.SetAsLastSibling();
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
			Text = null;
			BtnUpdate = null;
			mData = null;
		}
		
		public UiUpdateData Data { get { return mData; } }
		private UiUpdateData mData
		{
			get
			{
				// Reads after ClearUIComponents get a newly created default, not null.
				return mPrivateData ?? (mPrivateData = new UiUpdateData());
			}
			set
			{
				// Both the base mUIData field and the local cache are set together.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
