/*
 * Panel for a dialog with an icon, a count label and OK and close buttons. OnInit binds these to
 * the VmDlgLuckBox from VmCenter through a Loxodon binding set. The button behaviour and values
 * come from that view model.
 */
using Loxodon.Framework.Binding;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiDlgLuckBox:UIPanel
	{
		BindingSet<UiDlgLuckBox, VmDlgLuckBox> bindingSet;
		public const string Name = "UiDlgLuckBox";
		
		
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		[SerializeField]
		public CL.AsyncSpriteLoader Icon;
		[SerializeField]
		public UnityEngine.UI.Text TxtNum;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		
		private UiDlgLuckBoxData mPrivateData = null;
		
		/// <summary>
		/// Every message delivered to this panel is ignored.
		/// </summary>
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgLuckBoxData ?? new UiDlgLuckBoxData();
			// This is the Loxodon extension method brought in by the using directive, the same
			// call the other panels spell out with full type arguments.
			this.bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmDlgLuckBox>());
			this.bindingSet.Bind(BtnOK).For(v=>v.onClick).To(vm=>vm.BtnOK.OnBtn);
			this.bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			this.bindingSet.Bind(TxtNum).For(v=>v.text).To(vm=>vm.TxtNum.Value);
			this.bindingSet.Bind(Icon).For(v=>v.SpriteName).To(vm=>vm.SpriteIcon.Value);
			this.bindingSet.Build();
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
			BtnOK = null;
			Icon = null;
			TxtNum = null;
			BtnClose = null;
			
			// Goes through the mData setter, so the base mUIData is cleared along with the cached
			// data.
			mData = null;
		}
		
		public UiDlgLuckBoxData Data
		{
			get
			{
				return mData;
			}
		}
		UiDlgLuckBoxData mData
		{
			get
			{
				// Lazily creates and caches an empty data object, so Data returns an instance even
				// after a clear.
				return mPrivateData ?? (mPrivateData = new UiDlgLuckBoxData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
