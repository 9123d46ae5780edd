/*
 * A view-model for a profit screen. It holds display strings, coin and circle models taken from
 * VmCenter, a list and three buttons. UpdateVm formats a DataProfit into the texts and stores the
 * data in DataMng. The detail buttons call ShowLog, and the collect button sends a coin-collect
 * request only when DataMng allows it.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Observables;
using UnityEngine;

namespace QFramework.Example
{
	public class VmProfit : VmBase
	{
		public VmString TxtToday = new VmString("今日收益：89.76");
		public VmString TxtYesterday = new VmString("今日收益：89.76");
		/// <summary>
		/// UpdateVm never sets TxtThisMon, so it keeps this initial text.
		/// </summary>
		public VmString TxtThisMon = new VmString("ss");
		public VmString TxtTotal = new VmString("kj");
		public VmCoin TxtCoin = VmCenter.GetVm<VmCoin>();
		public VmString TxtSpeed = new VmString();
		public VmString TxtProgress = new VmString();
		public VmCoinCircle Cirlce = VmCenter.GetVm<VmCoinCircle>();
		public VmList ListProfit = new VmList();
		public VmBtn BtnDetailsCoin = new VmBtn();
		public VmBtn BtnDetailsSpeed = new VmBtn();
		public VmBtn BtnCollect = new VmBtn();

		public VmProfit()
        {
			BtnDetailsCoin.DelOnBtn = () => { UiCenter.Instance.ShowLog(BtnDetailsCoin, 0);
            
            };
			BtnDetailsSpeed.DelOnBtn = () => { UiCenter.Instance.ShowLog(BtnDetailsSpeed, 1);
            };
			BtnCollect.DelOnBtn = () => {
				Debug.LogError("领牛币");
				// When collection is not allowed, the button is re-enabled here and no request is
				// sent. Otherwise the button goes to ReqCoinCollect without being re-enabled in
				// this handler.
				if(!DataMng.Instance.CanCollect())
                {
					BtnCollect.SetEnable(true);
					return;
                }
				WebCenter.ReqCoinCollect(BtnCollect);
			};
		}

		public void UpdateVm(DataProfit data)
        {
			// The f2 format rounds to two decimals. For example, 89.756 becomes "89.76" followed
			// by the unit character.
			TxtToday.Value = $"{data.today_money:f2}元";
			TxtYesterday.Value = $"{data.yesterday_money:f2}元";
			TxtTotal.Value = $"{data.all_money:f2}元";
			TxtSpeed.Value = $"{data.my_power}";
			// The raw data is kept in DataMng after the texts are formatted, so other code can
			// read the unformatted values.
			DataMng.Instance.MyDataCoinProduct = data;
		}
	}
}
