/*
 * Fills one speed-details row from an ItemLogSpeed: the message, the formatted creation time and
 * the power value.
 */
using Loxodon.Framework.ViewModels;
using QFramework;
using QFramework.Example;

namespace QFramework.Example {
    public class VmItemDetailsSpeed : VmBase {
        public VmString TxtMsg = new VmString();
        public VmString TxtDate = new VmString();
        public VmString TxtCount = new VmString();
        public override void SetItem(ItemBase val) {
            base.SetItem(val);
            ItemLogSpeed vs = val as ItemLogSpeed;

            TxtMsg.Value = vs.remark;
            TxtDate.Value = CLMath.LongDateTimeToDateTimeString(vs.create_time,"yyyy-MM-dd HH:mm:ss");
            // Concatenating with an empty string turns power_value into text, and a null value
            // becomes an empty string.
            TxtCount.Value = vs.power_value+"";
        }

        public override void UpdataAllVm() {
            TxtMsg.Update();
        }
    }
}
