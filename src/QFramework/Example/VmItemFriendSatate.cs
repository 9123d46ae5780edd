/*
 * Holds the bindable values for one friend entry and fills them from an ItemBonusFriend in
 * SetItem; the get-more button's handler is empty.
 */
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Proxy.Targets;

namespace QFramework.Example
{
	public class VmItemFriendSatate: VmBase
	{
		public VmString TxtName = new VmString();
		public VmString TxtState = new VmString();
		public VmString HeadIcon = new VmString();
		public VmBtn BtnGetMore = new VmBtn();
		public VmBool ShowGetMore = new VmBool();
		public VmItemFriendSatate()
		{
			BtnGetMore.DelOnBtn = () =>
			{
			};
		}
		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			var item = val as ItemBonusFriend;
			TxtName.Value = item.user_nickname;
			// The percent goes into a fixed label, so power_percent 80 yields text ending in 80%.
			TxtState.Value = string.Format("当前奶牛体力{0}%",item.power_percent);
			HeadIcon.Value = item.head_img;
			ShowGetMore.Value = item.ShowBtnMore;
		}
	}
}
