/*
 * Row view model for one friend. SetItem copies the name, the ID text, the icon and ShowMore from
 * an ItemFriend, and UpdataAllVm does nothing.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmItemFriendList : VmBase 
{
    public VmString TxtName = new VmString();
    public VmString TxtFirState = new VmString();
    public VmString TxtInviteCode = new VmString();
    public VmString SpriteIcon = new VmString();
    public VmColor mColor = new VmColor();
    public VmBool mShowMore = new VmBool();
    public VmBtn mBtnMore = new VmBtn();

    public VmItemFriendList()
    {
    }

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        var friend = val as ItemFriend;
        TxtName.Value =  friend.user_nickname;
        TxtInviteCode.Value = "ID: " +  friend.invite_code;
        SpriteIcon.Value = friend.head_img;
        // Only is_authentication 0 counts as not activated. Any other value, such as 1, shows
        // "已激活" in orange (255,145,0) instead of light grey (216,216,216).
        TxtFirState.Value = friend.is_authentication == 0 ? "未激活" : "已激活";
        mColor.Value = friend.is_authentication == 0 ? new Color32(216, 216, 216, 255) : new Color32(255, 145, 0, 255);
        mShowMore.Value = friend.ShowMore;
    }

    public override void UpdataAllVm()
    {

    }
}
