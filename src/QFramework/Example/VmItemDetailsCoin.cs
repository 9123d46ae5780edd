/*
 * Fills one coin-details row from an ItemLogCoin and picks the count field from the type on the
 * VmDetailsCoin that VmCenter returns.
 */
using Loxodon.Framework.ViewModels;
using QFramework;
using QFramework.Example;

namespace QFramework.Example {
    public class VmItemDetailsCoin : VmBase {
        public VmString TxtMsg = new VmString();
        public VmString TxtDate = new VmString();
        public VmString TxtCount = new VmString();
        public override void SetItem(ItemBase val) {
            base.SetItem(val);
            // val must be an ItemLogCoin; otherwise vs is null and the next line throws.
            ItemLogCoin vs = val as ItemLogCoin;

            TxtMsg.Value = vs.remark;
            TxtDate.Value = CLMath.LongDateTimeToDateTimeString(vs.create_time,"yyyy-MM-dd HH:mm:ss");
            // type is read on each call, so it must be set before rows are filled: 0 shows
            // change_coin, 1 power_value and 2 change_forage, a null field shows "", and any other
            // type leaves TxtCount unchanged.
            switch (VmCenter.GetVm<VmDetailsCoin>().type)
            {
                case 0:
                    TxtCount.Value = vs.change_coin ?? "";
                    break;
                case 1:
                    TxtCount.Value = vs.power_value ?? "";
                    break;
                case 2:
                    TxtCount.Value = vs.change_forage ?? "";
                    break;
            }
        }

        public override void UpdataAllVm() {
            TxtMsg.Update();
        }
    }
}
