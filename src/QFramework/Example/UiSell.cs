/*
 * A sell panel that binds its close button to the shared VmSell's close command and its ListBucket
 * list to that view-model's bucket list, so the list contents come from VmSell. OnInit does not
 * bind the six serialized bottle slots.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;using UnityEngine.UI;

// Generate Id:71c0e51a-a269-4345-9623-4ebf2872cb38
namespace QFramework.Example
{
	public class UiSellData : UIPanelData
	{
	}
	public class UiSell : UIPanel
	{
		BindingSet<UiSell, VmSell> bindingSet;
		public const string Name = "UiSell";
		
		[SerializeField]
		public UiItemBottle ItemBottle01;
		[SerializeField]
		public UiItemBottle ItemBottle02;
		[SerializeField]
		public UiItemBottle ItemBottle03;
		[SerializeField]
		public UiItemBottle ItemBottle04;
		[SerializeField]
		public UiItemBottle ItemBottle05;
		[SerializeField]
		public UiItemBottle ItemBottle06;
		[SerializeField]
		public Button BtnClose;
		public Text TxtMilk;
		public Text TxtPrice;
		public CUiList ListBucket;
		public Button BtnSell;

		private UiSellData mPrivateData = null;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSellData ?? new UiSellData();
			// The view-model comes from VmCenter rather than from uiData, which only fills the
			// panel data.
			bindingSet = this.CreateBindingSet<UiSell, VmSell>(VmCenter.GetVm<VmSell>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(this.ListBucket).For(v => v.ListVm).To(vm => vm.mListBucket.Value);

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
			ItemBottle01 = null; 			
			ItemBottle02 = null; 			
			ItemBottle03 = null; 			
			ItemBottle04 = null; 			
			ItemBottle05 = null; 			
			ItemBottle06 = null; 			
			BtnClose = null; 			
			
			mData = null;
		}
		
		public UiSellData Data
		{
			get
			{
				return mData;
			}
		}

		/// <summary>
		/// The setter also updates the base mUIData. The getter lazily creates an empty UiSellData,
		/// so Data is non-null even after ClearUIComponents sets it to null.
		/// </summary>
		private UiSellData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiSellData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
