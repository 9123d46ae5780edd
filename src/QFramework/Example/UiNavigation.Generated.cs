/*
 * A navigation panel with a single back button. OnInit stores its data and binds both the button's
 * interactable state and its click to BtnBack on the VmNavigation from VmCenter. As a result, the
 * model's Interactable value decides whether the button can be pressed. ClearUIComponents releases
 * the button and resets the data.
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
	public class UiNavigationData : UIPanelData
	{
	}

	public class UiNavigation : UIPanel
	{
		public const string Name = "UiNavigation";

		[SerializeField] public UnityEngine.UI.Button BtnBack;

		private UiNavigationData mPrivateData;

		private BindingSet<UiNavigation, VmNavigation> bindingSet;

		protected override void ProcessMsg (int eventId, QMsg msg)
        {
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiNavigationData ?? new UiNavigationData();
			this.bindingSet = this.CreateBindingSet<UiNavigation, VmNavigation>(VmCenter.GetVm<VmNavigation>());
			// Interactable and onClick are bound separately to the same model button. Disabling it
			// in the view-model greys out the widget and stops clicks reaching OnBtn.
			this.bindingSet.Bind(BtnBack).For(v => v.interactable).To(vm => vm.BtnBack.Interactable.Value);
			this.bindingSet.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);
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
			this.BtnBack=null;
						
			// Nulling mData clears mUIData and mPrivateData. A later read of Data builds a new
			// empty UiNavigationData.
			mData = null;
		}
		public UiNavigationData Data
		{
			get
			{
				return mData;
			}
		}

		private UiNavigationData mData
		{
			get
			{
				// Lazy creation keeps Data non-null even after ClearUIComponents.
				return mPrivateData ?? (mPrivateData = new UiNavigationData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
