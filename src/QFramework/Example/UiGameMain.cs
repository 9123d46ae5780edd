/*
 * Main-screen panel that takes VmGameMain from VmCenter in OnInit and connects its labels and
 * buttons to it through one binding set. Labels follow view-model values, buttons forward clicks
 * to view-model button handlers, and three buttons also take their interactable state from the
 * model.
 */
using Loxodon.Framework.Binding;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiGameMain : UIPanel
	{
		private Loxodon.Framework.Binding.Builder.BindingSet<UiGameMain, VmGameMain> bindingSet;
		public const string Name = "UiGameMain";

		[SerializeField]
		public Text TxtMilkTribute;
		[SerializeField]
		public Button BtnDoubleSpeed;
		[SerializeField]
		public Text TxtDoubleSpeed;
		[SerializeField]
		public Button BtnGetCoin;
		[SerializeField]
		public Button BtnGetGrass;
		[SerializeField]
		public Text TxtGrass;
		[SerializeField]
		public Button BtnRoll;
		[SerializeField]
		public Button BtnGuide;
		[SerializeField]
		public Button BtnCollect;
		[SerializeField]
		public Button BtnSuperFeed;
		[SerializeField]
		public Text TxtState;
		[SerializeField]
		public Text TxtCount;
		[SerializeField]
		public Button BtnCowTips;
		[SerializeField]
		public Button BtnTipsCollect;
		[SerializeField]
		public Button BtnLuckBox;

		/// <summary>
		/// Backing store for mData; it stays null until the first read or an explicit assignment.
		/// </summary>
		private UiGameMainData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			// A missing or wrongly typed uiData falls back to a new UiGameMainData, so the setter
			// below is given a non-null value here.
			mData = uiData as UiGameMainData ?? new UiGameMainData();
			// The panel does not construct the view model; it gets it from VmCenter.
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmGameMain>());
			bindingSet.Bind(TxtGrass).For(v => v.text).To(vm => vm.Grass.Value);
			bindingSet.Bind(TxtDoubleSpeed).For(v => v.text).To(vm => vm.TimeDoubleSpeed.Value);
			bindingSet.Bind(TxtMilkTribute).For(v => v.text).To(vm => vm.MilkTribute.Value);
			bindingSet.Bind(TxtState).For(v => v.text).To(vm => vm.TxtState.Value);
			bindingSet.Bind(TxtCount).For(v => v.text).To(vm => vm.TxtCount.Value);

			// The double-speed button binds both its enabled state and its click to
			// BtnAddDoubleTime, so when the model disables it, the button is greyed out.
			bindingSet.Bind(BtnDoubleSpeed).For(v => v.interactable).To(vm => vm.BtnAddDoubleTime.Interactable.Value);
			bindingSet.Bind(BtnDoubleSpeed).For(v => v.onClick).To(vm => vm.BtnAddDoubleTime.OnBtn);
			// BtnTipsCollect and BtnCollect both route to the same BtnCollect handler, so either
			// button triggers the same behaviour.
			bindingSet.Bind(BtnTipsCollect).For(v => v.onClick).To(vm => vm.BtnCollect.OnBtn);
			bindingSet.Bind(BtnCollect).For(v => v.onClick).To(vm => vm.BtnCollect.OnBtn);
			bindingSet.Bind(BtnGetGrass).For(v => v.onClick).To(vm => vm.BtnGetGrass.OnBtn);
			bindingSet.Bind(BtnRoll).For(v => v.onClick).To(vm => vm.BtnRoll.OnBtn);
			bindingSet.Bind(BtnGuide).For(v => v.onClick).To(vm => vm.BtnGuide.OnBtn);
			bindingSet.Bind(BtnSuperFeed).For(v => v.onClick).To(vm => vm.BtnSuperFeed.OnBtn);
			bindingSet.Bind(BtnSuperFeed).For(v => v.interactable).To(vm => vm.BtnSuperFeed.Interactable.Value);
			bindingSet.Bind(BtnCowTips).For(v => v.onClick).To(vm => vm.BtnCowTips.OnBtn);
			
			bindingSet.Bind(BtnLuckBox).For(v => v.onClick).To(vm => vm.BtnLuckBox.OnBtn);
			bindingSet.Bind(BtnLuckBox).For(v => v.interactable).To(vm => vm.BtnLuckBox.Interactable.Value);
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
		
		/// <summary>
		/// Assigning null to mData goes through the setter and clears both mUIData and the backing
		/// field. The next read of Data then creates an empty UiGameMainData.
		/// </summary>
		protected override void ClearUIComponents()
		{	
			TxtMilkTribute = null;
			BtnDoubleSpeed = null;
			TxtDoubleSpeed = null;
			BtnGetCoin = null;
			BtnGetGrass = null;
			TxtGrass = null;
			BtnRoll = null;
			BtnGuide = null;
			BtnCollect = null;
			BtnSuperFeed = null;
			TxtState = null;
			TxtCount = null;
			BtnCowTips = null;
			BtnTipsCollect = null;
			BtnLuckBox = null;
			mData = null;
		}
		
		public UiGameMainData Data
		{
			get { return mData; }
		}
		
		/// <summary>
		/// Writes keep mPrivateData and the base mUIData in step. Reads never return null, because
		/// an empty data object is created on demand.
		/// </summary>
		UiGameMainData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiGameMainData()); }
			set 
			{
				mUIData = value;
				mPrivateData = value; 
				
			}
		}
	}
}
