/*
 * Supplies state for the UiDlgLuckBox panel. UpdateVm copies a thumbnail name and formats the
 * count, so gift_number 3 becomes "X3". OK sends WebCenter.ReqGiftReceive and then pops BlackBg.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmDlgLuckBox : VmBase
	{
		public VmBtn BtnOK = new VmBtn();
		public VmBtn BtnClose = new VmBtn();
		public VmString TxtNum = new VmString();
		public VmString SpriteIcon = new VmString();

		public VmDlgLuckBox()
		{
			BtnOK.DelOnBtn = () =>
			{
				WebCenter.ReqGiftReceive(BtnOK);
				BlackBg.Pop();
			};
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
			};
		}

		public void UpdateVm(InfoLuckBox info)
		{
			SpriteIcon.Value = info.data.result.thumb;
			TxtNum.Value = $"X{info.data.gift_number}";
		}
	}

	public class UiDlgLuckBoxData : UIPanelData
	{
	}
}
