/*
 * Binds one bucket item to its labels and toggle. SetItem copies the bucket's id, remaining count
 * and capacity into the text values, and turning the toggle on broadcasts EventTogVal carrying
 * that id.
 */
using System;
using QFramework;
using UnityEngine;


public class VmBucket : VmBase
{
    public int ID;

    /// <summary>
    /// Only the on transition sends the event, and ID must already have been set by SetItem.
    /// </summary>
    public void DelOnValueChange(bool on)
    {
        Debug.Log("aaa" + on);
        if (on) {
            TypeEventSystem.Send<EventTogVal>(new EventTogVal() {
                Index = ID
            });
        }
    }

    public VmString TxtNum = new VmString();
    public VmString TxtCapacity = new VmString();
    public VmString TxtPrice = new VmString();

    public VmBtn BtnSell = new VmBtn();
    public VmBtn BtnBuy = new VmBtn();
    public VmBool IsOn = new VmBool();

    public VmBucket(){
        BtnSell.DelOnBtn = () =>
        {
        };
        BtnBuy.DelOnBtn = () =>
        {
        };
    }

    public override void UpdataAllVm()
    {
        TxtNum.Update();
        TxtCapacity.Update();
        TxtPrice.Update();
    }
    
    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        ItemBucket item = val as ItemBucket;
        ID = item.bucket_id;
        TxtNum.Value = "剩余：" + item.num;
        TxtCapacity.Value = item.capacity + "L";
    } 
}
