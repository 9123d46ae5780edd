/*
 * Runs the settings panel. OnInit stores the panel data and calls UiBinding, which builds one
 * binding set against a VmSetting view model. Button clicks route to view-model handlers, while
 * the icon, name and version text follow view-model values. ClearUIComponents drops the button and
 * text references and the data.
 */
using Loxodon.Framework.Binding;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSettingData : UIPanelData
	{
	}
	
	public partial class UiSetting : UIPanel
	{
		protected override void OnInit(IUIData uiData = null)
		{
			// Any uiData that is not a UiSettingData, null included, yields an empty
			// UiSettingData.
			mData = uiData as UiSettingData ?? new UiSettingData();
			UiBinding();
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

		#region Binding

		private void UiBinding()
		{
			bsSetting = this.CreateBindingSet(VmCenter.GetVm<VmSetting>());
			// Head
			bsSetting.Bind(Icon).For(v => v.SpriteName).To(vm => vm.SpriteIcon.Value);
			// Name
			bsSetting.Bind(BtnName).For(v => v.onClick).To(vm => vm.BtnName.OnBtn);
			// Social
			bsSetting.Bind(BtnSocial).For(v => v.onClick).To(vm => vm.BtnSocial.OnBtn);
			// Service
			bsSetting.Bind(BtnService).For(v => v.onClick).To(vm => vm.BtnService.OnBtn);
			// Privacy
			bsSetting.Bind(BtnPrivacy).For(v => v.onClick).To(vm => vm.BtnPrivacy.OnBtn);
			// Update
			bsSetting.Bind(BtnUpdate).For(v => v.onClick).To(vm => vm.BtnUpdate.OnBtn);
			// Logout
			bsSetting.Bind(BtnLogout).For(v => v.onClick).To(vm => vm.BtnLogout.OnBtn);
			
			bsSetting.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bsSetting.Bind(TxtVersion).For(v => v.text).To(vm => vm.TxtVersion.Value);
			// The bindings take effect only once Build runs, after every Bind call.
			bsSetting.Build();
		}
		#endregion

		protected override void ClearUIComponents()
		{
			BtnHead = null;
			BtnName = null;
			TxtName = null;
			BtnSocial = null;
			BtnService = null;
			BtnPrivacy = null;
			BtnUpdate = null;
			TxtVersion = null;
			BtnLogout = null;
			
			mData = null;
		}
		
		public UiSettingData Data => mData;
		
		private UiSettingData mPrivateData = null;

		/// <summary>
		/// The setter keeps the base mUIData in step. The getter recreates an empty instance after
		/// a null assignment.
		/// </summary>
		private UiSettingData mData { get => mPrivateData ?? (mPrivateData = new UiSettingData()); set{ mUIData = value; mPrivateData = value; } }
	}
}
