/*
 * Item view model for one withdrawal option. SetItem copies an ItemOption's fields into bindable
 * values that UiItemWallet shows.
 */
using UnityEngine;

namespace QFramework.Example
{
[VmAutoInit]
public class VmItemWallet : VmBase
{
    public VmString TxtMoney=new VmString();
    public VmBool IsOnce = new VmBool();
    public VmBool IsSelect = new VmBool();
    public VmInt MoneyId = new VmInt();
    public VmInt MoneyAudit = new VmInt();
    public VmFloat Money = new VmFloat();

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        var itemOption = val as ItemOption;
        // The amount is wrapped in nested rich-text size tags. For example, money 5 gives a
        // size-50 "5" followed by a size-40 "元".
        TxtMoney.Value = string.Format("<size=50>{0}<size=40>元</size></size>",itemOption.money);
        IsOnce.Value = itemOption.withdraw_num == 1 ? true : false;
        MoneyId.Value = itemOption.id;
        MoneyAudit.Value = itemOption.is_audit;
        Money.Value = itemOption.money;
    }
    public override void UpdataAllVm()
    {
        
    }
}
}
