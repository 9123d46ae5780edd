/*
 * View model for the sell dialog. It listens for EventTogVal and, when a toggle index matches a
 * bucket's ID in mListBucket, selects that bucket and shows its sell price. The close button pops
 * the black-background layer.
 */
using UnityEngine;
using QFramework.Example;
using QFramework;

public class VmSell : VmBase
{
    /// <summary>
    /// Fetched from VmCenter when this object is constructed, not on each use.
    /// </summary>
    public VmMilk mVmMilk = VmCenter.GetVm<VmMilk>();
    public VmBucket CurVmBucket;
    public VmString TxtPrice = new VmString();
    public VmBtn BtnClose = new VmBtn();
    public VmBtn BtnSell = new VmBtn();
    public VmList mListBucket = new VmList();
    public VmSell()
    {
        TypeEventSystem.Register<EventTogVal>(
            e =>
            {
                Debug.Log(e.Index);
                // Every list item must be a VmBucket or the cast throws. When no ID matches, the
                // previous selection and price stay. When several IDs match, the last one wins.
                foreach (var item in mListBucket.Value)
                {
                    var vm = (VmBucket)item;
                    if(e.Index == vm.ID)
                    {
                        CurVmBucket = vm;
                        // Reads sell_price from the bucket's mItem, which must be an ItemBucket,
                        // and appends the currency suffix.
                        TxtPrice.Value = ((ItemBucket)vm.mItem).sell_price + "元";
                    }
                }
            });

        BtnClose.DelOnBtn = () =>
        {
            Debug.Log("aaaaaaaaaaaaaa");
            BlackBg.Pop();
            BtnClose.SetEnable();
        };
        BtnSell.DelOnBtn = () =>
        {

        };
    }
}
