/*
 * Displays a dialog whose three buttons, two texts and icon loader are driven by a view model
 * fetched from VmCenter through Loxodon data binding. OnInit stores the panel data, binds each
 * button's onClick to the matching view model button handler and the texts plus the icon's
 * SpriteName to view model string values, then builds the set. ClearUIComponents drops the widget
 * references and the data, and the other lifecycle and message hooks do nothing.
 */
using Loxodon.Framework.Binding;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiDlgResultLuckDrawData:UIPanelData
	{
	}
	
	public class UiDlgResultLuckDraw:UIPanel
	{
		/// <summary>
		/// Created in OnInit and holds this panel's view-to-view-model bindings.
		/// </summary>
		BindingSet<UiDlgResultLuckDraw, VmDlgResultLuckDraw> bindingSet;
		public const string Name = "UiDlgResultLuckDraw";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		[SerializeField]
		public CL.AsyncSpriteLoader Icon;
		[SerializeField]
		public UnityEngine.UI.Text TxtNum;
		[SerializeField]
		public UnityEngine.UI.Button BtnWatchAds;
		[SerializeField]
		public UnityEngine.UI.Text TxtContent;
		
		private UiDlgResultLuckDrawData mPrivateData = null;
		
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// A null argument or one of another data type falls back to an empty instance.
			mData = uiData as UiDlgResultLuckDrawData ?? new UiDlgResultLuckDrawData();
			this.bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmDlgResultLuckDraw>());
			this.bindingSet.Bind(BtnOK).For(v=>v.onClick).To(vm=>vm.BtnOK.OnBtn);
			this.bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			this.bindingSet.Bind(BtnWatchAds).For(v=>v.onClick).To(vm=>vm.BtnWatchAds.OnBtn);
			this.bindingSet.Bind(this.TxtContent).For(v=>v.text).To(vm=>vm.TxtContent.Value);
			this.bindingSet.Bind(TxtNum).For(v=>v.text).To(vm=>vm.TxtNum.Value);
			this.bindingSet.Bind(Icon).For(v=>v.SpriteName).To(vm=>vm.SpriteIcon.Value);
			// The Bind calls above take effect only once Build runs, so any new binding must be
			// declared before this call.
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
			BtnClose = null;
			BtnOK = null;
			Icon = null;
			TxtNum = null;
			BtnWatchAds = null;
			this.TxtContent = null;
			
			mData = null;
		}
		
		public UiDlgResultLuckDrawData Data
		{
			get
			{
				return mData;
			}
		}
		UiDlgResultLuckDrawData mData
		{
			get
			{
				// Creates an empty instance on demand, so after ClearUIComponents stores null the
				// next read returns a fresh object instead of null.
				return mPrivateData ?? (mPrivateData = new UiDlgResultLuckDrawData());
			}
			set
			{
				// Also writes the base panel's mUIData, so both references point at the same
				// object.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
