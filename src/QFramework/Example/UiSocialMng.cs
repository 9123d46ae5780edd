/*
 * Connects a social-management panel's settings button and agreement toggle to the VmSocialMng
 * that VmCenter.GetVm returns. The bindings are built in OnInit. Hiding the panel tells the view
 * model through HideSocialMng.
 */
namespace QFramework.Example
{
	using Loxodon.Framework.Binding;
	using Loxodon.Framework.Binding.Builder;
	using UnityEngine;
	using UnityEngine.UI;
	using System.Linq.Expressions;
	public class UiSocialMngData : UIPanelData
	{
	}
	public class UiSocialMng : UIPanel
	{
		BindingSet<UiSocialMng, VmSocialMng> bsSocialMng;

		public const string Name = "UiSocialMng";
		
		[SerializeField] public Button BtnSocialSet;
		[SerializeField] public Toggle TogFriendSet;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSocialMngData ?? new UiSocialMngData();
			
			bsSocialMng = this.CreateBindingSet<UiSocialMng, VmSocialMng>(VmCenter.GetVm<VmSocialMng>());
			bsSocialMng.Bind(BtnSocialSet).For(v=>v.onClick).To(vm => vm.BtnSocialSet.OnBtn);
			// Two-way binding: BAgree sets the toggle's isOn, and each onValueChanged event writes
			// the new state back.
			bsSocialMng.Bind(TogFriendSet).For(v=>v.isOn,v=>v.onValueChanged).To(vm => vm.BAgree.Value);
			bsSocialMng.Build();
			
		}
		
		protected override void OnOpen(IUIData uiData =null)
		{
		}
		
		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
			// Called on each hide, so the view model reacts when the panel leaves the screen.
			VmCenter.GetVm<VmSocialMng>().HideSocialMng();
		}

		protected override void OnClose ()
		{
		}

		protected override void ClearUIComponents ()
		{
			BtnSocialSet = null;
			TogFriendSet = null;
			
			mData = null;
		}
		
		public UiSocialMngData Data => mData;

		UiSocialMngData mData
		{
			// Read after ClearUIComponents, the getter yields a new empty data object rather than
			// null.
			get { return mPrivateData ?? (mPrivateData = new UiSocialMngData()); }
			set { mUIData = value; mPrivateData = value; }
		}

		UiSocialMngData mPrivateData = null;
	}
}
