/*
 * VmSellOne holds the state for selling bottles of one item. Add and sub adjust NumSell and its
 * label, close hides UiSellOne and requests fresh sell info, and sell submits this view-model
 * through ModelUser.
 */
using Loxodon.Framework.Views;
using UnityEngine;
using CL;
using Loxodon.Framework.Binding;
using QFramework;
using UnityEngine.UI;

// Generate Id:8786b619-4085-4cdb-b622-46520c6de2b9
namespace QFramework.Example
{
	//一瓶奶售卖vm
	public class VmSellOne:VmBase
	{
		public int ID;
		public int NumCur;//目前有多少瓶
		public ItemBucket mItemBucket;
		public VmMilk mVmMilk = VmCenter.GetVm<VmMilk>();
		/// <summary>
		/// Starts at 1, the least that can be sold; BtnAdd raises it from there.
		/// </summary>
		public int NumSell = 1;//卖了多少瓶

		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnAdd = new VmBtn();
		public VmBtn BtnSub = new VmBtn();
		public VmBtn BtnSell = new VmBtn();

		public VmString TxtNumBuy = new VmString();
		public VmString TxtNumCur = new VmString();
		public VmString SpriteIcon = new VmString();
		public VmSellOne(){
			BtnClose.DelOnBtn = () => 
			{  
				UIKit.HidePanel<UiSellOne>();
				ModelUser.Instance.AsyncSellInfo(BtnClose);
				BtnClose.SetEnable(true);
			};
			BtnAdd.DelOnBtn = () => 
			{  
				NumSell++;
				TxtNumBuy.Value = NumSell.ToString();
			};
			BtnSub.DelOnBtn = () => 
			{  
				//至少要卖1瓶
				if (NumSell > 1)
				{
					NumSell--;
					TxtNumBuy.Value = NumSell.ToString();
				}
			};
			BtnSell.DelOnBtn = () => 
			{  
				// Submits only when NumSell does not exceed NumCur. For example, NumCur 3 and
				// NumSell 4 give 1, so nothing is sent, and BtnAdd itself sets no upper limit.
				if (NumSell - NumCur <= 0)//卖的数量要小于背包数量
				{
					ModelUser.Instance.AsyncSellOne(this);
					BtnSell.SetEnable(true);
				}
			};
		}
	}

	//一瓶奶出售ui
	public class UiSellOneData : UIPanelData
	{
		
	}
}
