/*
 * Holds the three display strings for one money-details entry, filled from an ItemMoneyDetails.
 */
using UnityEngine;

namespace QFramework.Example
{
	public class VmItemMoneyDetails : VmBase
	{
        public VmString TxtMsg = new VmString();
        public VmString TxtDate = new VmString();
        public VmString TxtCount = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            // val must be an ItemMoneyDetails; otherwise item is null and the next line throws.
            ItemMoneyDetails item = val as ItemMoneyDetails;
            TxtMsg.Value = item.remark;
            TxtDate.Value = CLMath.LongDateTimeToDateTimeString(item.create_time);
            // For example, a change_money of 50 becomes "50元".
            TxtCount.Value = item.change_money + "元";
        }
        public override void UpdataAllVm()
        {
            TxtMsg.Update();
            TxtDate.Update();
            TxtCount.Update();
        }
	}
}
