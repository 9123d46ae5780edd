/*
 * View model for one bucket entry: SetItem fills the icon path, count text and default flag from
 * an ItemBucket, while the two button handlers open the sell or buy dialog for the held item and
 * then re-enable their button.
 */
using UnityEngine;

public class VmItemBottle : VmBase
{
    public VmBtn BtnSale = new VmBtn();
    public VmBtn BtnBuy = new VmBtn();
    public VmString TxtNum = new VmString();//剩余数量
    public VmString SpriteIcon = new VmString();
    public VmBool IsDefalut = new VmBool();

    public VmItemBottle()
    {
        BtnSale.DelOnBtn = delegate
        {
            ItemBucket con = mItem as ItemBucket;
            UiCenter.Instance.ShowSellOne(con);
            BtnSale.SetEnable(true);
        };
        BtnBuy.DelOnBtn = delegate
        {
            ItemBucket con = mItem as ItemBucket;
            UiCenter.Instance.ShowBuyOne(con);
            BtnBuy.SetEnable(true);
        };
    }

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        ItemBucket item = val as ItemBucket;
        this.SpriteIcon.Value = item.path;
        this.TxtNum.Value = string.Format("剩余：{0}", item.num);
        // IsDefalut is true only when is_default is 0; any other value overwrites the count text,
        // e.g. num 5 with is_default 0 shows 剩余：5, but with is_default 1 shows 不限量.
        this.IsDefalut.Value = item.is_default == 0;
        if (IsDefalut.Value == false)
        {
            this.TxtNum.Value = "不限量";
        }
    }
}
