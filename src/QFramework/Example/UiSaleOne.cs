/*
 * A quantity picker for selling one item. VmSaleOne holds the chosen count and formats the price,
 * count and total texts. UiSaleOne binds its buttons and texts to the shared VmSaleOne from
 * VmCenter in OnInit. UpdateVm must run with an item before the add, sub or buy handlers, since
 * they read MyItem. Add and sub change Num and re-render through UpdateVm, while buy sends the
 * item id and count to WebCenter.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

// Generate Id:0a2234ef-003b-484b-a22c-06d617d80089
namespace QFramework.Example
{
	public class VmSaleOne : VmBase{
		public VmBtn BtnBuy = new VmBtn();
		public VmBtn BtnAdd = new VmBtn();
		public VmBtn BtnSub = new VmBtn();
		public VmBtn BtnClose = new VmBtn();
		public VmString TxtInfo = new VmString();
		public VmString TxtPrice = new VmString();
		public VmString TxtNum = new VmString();
		public VmString SpriteIcon = new VmString();
		public VmString TxtBtn = new VmString();

		private ItemBucket MyItem;
		public VmMilk mMilk = VmCenter.GetVm<VmMilk>();

		/// <summary>
		/// UpdateVm does not reset Num, so a count chosen for one item carries over when UpdateVm
		/// is called with another.
		/// </summary>
		public int Num = 1;
		public VmSaleOne(){
			BtnClose.DelOnBtn = () => 
			{
				BlackBg.Pop();
			};
			BtnBuy.DelOnBtn = () => 
			{  
				WebCenter.AsyncSaleOne(BtnBuy,MyItem.bucket_id,Num);
			};
			BtnAdd.DelOnBtn = () => 
			{  
				// The count is raised first and rolled back if it would exceed a non-default
				// item's stock. For example, with num 2 and Num 2, Num becomes 3, fails the check,
				// and returns to 2 with a toast.
				Num++;
				//如果是包装更新，需要判断余额
				if (MyItem.num < Num && MyItem.is_default == 0)
				{
					Num--;
					UiCenter.Instance.ShowToast("奶瓶不足，请购买");
					// The add button is re-enabled on both paths, including the early return.
					BtnAdd.SetEnable(true);
					return;
				}

				UpdateVm(MyItem);
				BtnAdd.SetEnable(true);
			};
			BtnSub.DelOnBtn = () => 
			{  
				// Num never drops below 1; at 1 only a toast is shown.
				if (Num > 1)
				{
					Num--;
					UpdateVm(MyItem);
				}
				else
				{
					UiCenter.Instance.ShowToast("无法减少购买数量到1以下");
				}
				BtnSub.SetEnable(true);
			};
		}
		public void UpdateVm(ItemBucket item){
			// The shared milk view-model is refreshed from DataMng each time the texts are
			// rebuilt.
			mMilk.Value = DataMng.Instance.Milk;
			MyItem = item;
			SpriteIcon.Value = item.path;
			TxtNum.Value = string.Format("{0}", Num);
			// Default items show only the price; other items also show the remaining stock.
			if (item.is_default > 0)
			{
				TxtPrice.Value = string.Format("市场价：{0}元/瓶", item.sell_price);
			}else{
				TxtPrice.Value = string.Format("市场价：{0}元/瓶，包装剩余：{1}", item.sell_price, item.num);
			}
			
			// Totals scale with Num. For example, capacity 1 and price 3 with Num 2 give 2 litres
			// and 6 in the info text, and the button shows 6.00 through the f2 format.
			TxtInfo.Value = string.Format("*您即将售卖牛奶{0}L牛奶，获得{1}元", item.capacity * Num, item.sell_price * Num);
			TxtBtn.Value = string.Format("确认{0:f2}元售卖", item.sell_price * Num);
		}
	}
}

// Generate Id:7f34284d-2322-4b20-b4b1-f7ef68a1ec53
namespace QFramework.Example
{
	public class UiSaleOneData : UIPanelData
	{
	}
	public class UiSaleOne : UIPanel
	{
		BindingSet<UiSaleOne, VmSaleOne> bindingSet;
		public const string Name = "UiSaleOne";
		
		[SerializeField]
		public Text TxtMilk;
		[SerializeField]
		public Text TxtTitle;
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public AsyncSpriteLoader Icon;
		[SerializeField]
		public Button BtnAdd;
		[SerializeField]
		public Button BtnSub;
		[SerializeField]
		public Text TxtNum;
		[SerializeField]
		public Button BtnBuy;
		[SerializeField]
		public Text TxtBtn;
		[SerializeField]
		public Text TxtInfo;
		[SerializeField]
		public Text TxtPrice;
		
		private UiSaleOneData mPrivateData = null;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSaleOneData ?? new UiSaleOneData();
			// Binds to the VmSaleOne returned by VmCenter; uiData only supplies the panel data.
			bindingSet = this.CreateBindingSet<UiSaleOne, VmSaleOne>(VmCenter.GetVm<VmSaleOne>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnAdd).For(v => v.onClick).To(vm => vm.BtnAdd.OnBtn);
			// Each button's interactable state follows its VmBtn.Interactable, which the handlers
			// restore through SetEnable.
			bindingSet.Bind(BtnAdd).For(v => v.interactable).To(vm => vm.BtnAdd.Interactable.Value);
			bindingSet.Bind(BtnSub).For(v => v.onClick).To(vm => vm.BtnSub.OnBtn);
			bindingSet.Bind(BtnSub).For(v => v.interactable).To(vm => vm.BtnSub.Interactable.Value);
			bindingSet.Bind(BtnBuy).For(v => v.onClick).To(vm => vm.BtnBuy.OnBtn);
			bindingSet.Bind(BtnBuy).For(v => v.interactable).To(vm => vm.BtnBuy.Interactable.Value);
			bindingSet.Bind(TxtInfo).For(v=>v.text).To(vm=>vm.TxtInfo.Value);
			bindingSet.Bind(TxtPrice).For(v=>v.text).To(vm=>vm.TxtPrice.Value);
			bindingSet.Bind(TxtNum).For(v=>v.text).To(vm=>vm.TxtNum.Value);
			bindingSet.Bind(Icon).For(v=>v.SpriteName).To(vm=>vm.SpriteIcon.Value);
			bindingSet.Bind(TxtMilk).For(v=>v.text).To(vm=>vm.mMilk.Txt.Value);
			bindingSet.Bind(TxtBtn).For(v=>v.text).To(vm=>vm.TxtBtn.Value);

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
			TxtMilk = null; 			
			TxtTitle = null; 			
			BtnClose = null; 			
			Icon = null; 			
			BtnAdd = null; 			
			BtnSub = null; 			
			TxtNum = null; 			
			BtnBuy = null; 			
			TxtBtn = null; 			
			TxtInfo = null; 			
			TxtPrice = null; 			
			
			mData = null;
		}
		
		public UiSaleOneData Data
		{
			get
			{
				return mData;
			}
		}

		private UiSaleOneData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiSaleOneData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
