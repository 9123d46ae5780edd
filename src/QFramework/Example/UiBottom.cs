/*
 * Bottom bar panel that binds its five buttons and one text label to the VmBottom view model
 * obtained from VmCenter. OnInit stores the incoming panel data, binds each button's interactable
 * flag and click handler to the matching VmBtn on the view model, binds the power text to
 * TxtBtnFeed, and then calls Build. The other lifecycle hooks are empty, so all behaviour comes
 * from the view model, and ClearUIComponents drops the component references and the data.
 */
using UnityEngine;
using QFramework;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiBottom : UIPanel
	{
		private BindingSet<UiBottom, VmBottom> bindingSet;
		
		public const string Name = "UiBottom";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnGrassland;
		[SerializeField]
		public UnityEngine.UI.Button BtnBonus;
		[SerializeField]
		public UnityEngine.UI.Button BtnFeed;
		[SerializeField]
		public UnityEngine.UI.Text TxtPower;
		[SerializeField]
		public UnityEngine.UI.Button BtnProfit;
		[SerializeField]
		public UnityEngine.UI.Button BtnMine;
		
		private UiBottomData mPrivateData = null;
		
		protected override void ProcessMsg (int eventId, QMsg  msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// A null or differently typed argument falls back to a fresh empty UiBottomData, so
			// mData is never left holding null here.
			mData = uiData as UiBottomData ?? new UiBottomData();
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmBottom>());
			bindingSet.Bind(BtnGrassland).For(v => v.interactable).To((VmBottom vm) => vm.BtnGrass.Interactable.Value);
			bindingSet.Bind(BtnGrassland).For(v => v.onClick).To((VmBottom vm) => vm.BtnGrass.OnBtn);
			bindingSet.Bind(BtnProfit).For(v => v.interactable).To((VmBottom vm) => vm.BtnProfit.Interactable.Value);
			bindingSet.Bind(BtnProfit).For(v => v.onClick).To((VmBottom vm) => vm.BtnProfit.OnBtn);
			bindingSet.Bind(BtnBonus).For(v => v.interactable).To((VmBottom vm) => vm.BtnBonus.Interactable.Value);
			bindingSet.Bind(BtnBonus).For(v => v.onClick).To((VmBottom vm) => vm.BtnBonus.OnBtn);
			bindingSet.Bind(BtnMine).For(v => v.interactable).To((VmBottom vm) => vm.BtnMine.Interactable.Value);
			bindingSet.Bind(BtnMine).For(v => v.onClick).To((VmBottom vm) => vm.BtnMine.OnBtn);
			bindingSet.Bind(BtnFeed).For(v => v.interactable).To((VmBottom vm) => vm.BtnFeed.Interactable.Value);
			bindingSet.Bind(BtnFeed).For(v => v.onClick).To((VmBottom vm) => vm.BtnFeed.OnBtn);
			bindingSet.Bind(TxtPower).For(v => v.text).To((VmBottom vm) => vm.TxtBtnFeed.Value);
			// Build turns the declared bindings into live ones, so any new Bind line must go above
			// it.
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
			BtnGrassland = null;
			BtnBonus = null;
			BtnFeed = null;
			TxtPower = null;
			BtnProfit = null;
			BtnMine = null;
			
			// This goes through the setter and clears both mUIData and mPrivateData; a later read
			// of Data then returns a new empty UiBottomData, not null.
			mData = null;
		}
		
		public UiBottomData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// Lazily created backing for Data. The setter also writes the base class's mUIData so that
		/// both references stay in step.
		/// </summary>
		UiBottomData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiBottomData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
