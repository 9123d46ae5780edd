/*
 * A sale-list row. VmItemSell turns an ItemBucket into count, price and sprite strings. UiItemSell
 * binds its texts, icon and toggle to those strings once BindVm receives the view-model.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmItemSell:VmBase
	{
		public VmString TxtNum = new VmString();
		public VmString TxtPrice = new VmString();
		public VmString TxtSprite = new VmString();
		public VmBtn BtnSell = new VmBtn();
		public VmBool IsOn = new VmBool();
		public VmItemSell()
		{
			BtnSell.DelOnBtn = () => 
			{
			};
		}
		/// <summary>
		/// val must be an ItemBucket, because the cast result is used without a null check.
		/// </summary>
		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			ItemBucket item = val as ItemBucket;
			TxtNum.Value = "剩余："+ item.num;
			// For a default item the remaining-count label is overwritten, and the item object's
			// own num is also set to 1, not just the text.
			if (1 == item.is_default)
			{
				item.num = 1;
				TxtNum.Value = "不限量";
			}
			TxtPrice.Value = item.sell_price + "元";
			TxtSprite.Value = item.path;
		}
		public void DelOnValueChange(bool on)
		{
			if (on){mItem.IsNull();}
		}
	}
}

// Generate Id:418ba4f4-cd38-40dd-89c5-060bc7f95d64
namespace QFramework.Example
{
	public class UiItemSell : UIElement
	{
		BindingSet<UiItemSell, VmItemSell> bindingSet;
		
		public AsyncSpriteLoader Icon;
		[SerializeField]
		public Image Check;
		[SerializeField]
		public Text TxtNum;
		[SerializeField]
		public Text TxtPrice;
		public Toggle TogBucket;
		void Awake()
		{
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemSell, VmItemSell>(viewmode as VmItemSell);
			bindingSet.Bind(TxtNum).For(v=>v.text).To(vm=>vm.TxtNum.Value);
			bindingSet.Bind(TxtPrice).For(v=>v.text).To(vm=>vm.TxtPrice.Value);
			// The icon's SpriteName follows TxtSprite, which SetItem fills from the item path.
			bindingSet.Bind(Icon).For(v=>v.SpriteName).To(vm=>vm.TxtSprite.Value);
			bindingSet.Bind(TogBucket).For(v=>v.isOn,v=>v.onValueChanged).To(vm=>vm.IsOn.Value).TwoWay();
			bindingSet.Bind(TogBucket).For(v=>v.onValueChanged).To(vm=>vm.DelOnValueChange);
			bindingSet.Build();
		}

		public void Clear()
		{
			Check = null; 			
			TxtNum = null; 			
			TxtPrice = null; 			
		}

		public override string ComponentName
		{
			get { return "UiItemSell"; }
		}
	}
}
