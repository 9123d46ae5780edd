/// <summary>
/// Fills a ranking row from an ItemRank: head image, nickname and index text, plus a volume text of
/// total_milk with "L" when type is 0 or amount with "元" when type is 1; any other type leaves
/// TxtVol unchanged.
/// </summary>
public class VmItemRank : VmBase
{
    public VmString IconSprite = new VmString();
    public VmString TxtIndex = new VmString();
    public VmString TxtName = new VmString();
    public VmString TxtVol = new VmString();

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        ItemRank rank = val as ItemRank;
        this.IconSprite.Value = rank.head_img;
        this.TxtName.Value = rank.user_nickname;
        this.TxtIndex.Value = string.Format("{0}", rank.index);
        switch (rank.type)
        {
            case 0:
                this.TxtVol.Value = rank.total_milk + "L";
                break;
            case 1:
                this.TxtVol.Value = rank.amount + "元";
                break;
        }
    }
}
