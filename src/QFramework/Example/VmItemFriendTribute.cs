/*
 * The view model behind one tribute row. SetItem copies an ItemTributeFriend record into
 * observable string, colour, bool and button values, which UiItemFriendTribute binds to its
 * widgets.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmItemFriendTribute : VmBase
    {
        public VmString          TxtName            = new VmString();
        public VmString          TributeState = new VmString();
        public VmString          TributeCount = new VmString();
        public VmString          SpriteIcon   = new VmString();
        public VmColor          mColor             = new VmColor();
        public VmBool           mShowMore          = new VmBool();
        public VmBtn            mBtnMore           = new VmBtn();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            // A non-ItemTributeFriend argument gives null here and throws on the next line.
            var item = val as ItemTributeFriend;
            TxtName.Value = item.user_nickname;
            // The milk value is placed between a fixed label and the suffix "L". For example, milk
            // 12 becomes the label followed by "12L".
            TributeCount.Value = "累计进贡量"+item.milk+"L";
            SpriteIcon.Value = item.head_img;
            // Only is_tribute == 0 selects the first label and the grey colour. Any other value,
            // including negative numbers, selects the second label and the orange colour (255,
            // 145, 0).
            TributeState.Value = item.is_tribute == 0 ? "停止进贡" : "正在进贡";
            mColor.Value = item.is_tribute == 0 ? new Color32(216, 216, 216, 255) : new Color32(255, 145, 0, 255);
            mShowMore.Value = item.ShowMore;
        }

        public override void UpdataAllVm()
        {
        }
    }
}
