/*
 * Serializable holder for a list of ItemBucket entries plus a milk total, with helpers that match
 * entries by bucket_id and copy their values.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InfoBucket : InfoBase
{
    public DataBucket data;

    /// <summary>
    /// Walks every stored entry and, for each whose bucket_id equals the argument's, copies that
    /// stored entry's values into the argument object; the list itself is not changed. With
    /// duplicate ids the last match wins, and with no match the argument keeps its values.
    /// </summary>
    public void UpdateOne(ItemBucket one)
    {
        foreach (ItemBucket one1 in this.data.list)
        {
            if (one.bucket_id == one1.bucket_id)
            {
                one.Reset(one1);
            }
        }
    }
}

[Serializable]
public class DataBucket : DataBase
{
    public List<ItemBucket> list;//花盆列表

    public long milk; //用户牛奶值
}

[Serializable]
public class ListBucket
{
    private List<ItemBucket> list;
}

[Serializable]
public class ItemBucket : ItemBase
{
    public int bucket_id; // 花盆ID
    public int num; //可购买数量 0时提示“已售罄、已超100盆花盆上限”
    public int is_default; //0=免费可购买  1=未免费，需要花费牛奶购买
    public float cost;  //花盆价格
    public int capacity; //花盆可以容纳的牛奶
    public float sell_price; //花盆出售价格
    public int SelIndex;

    public string path;

    /// <summary>
    /// Copies every field declared on ItemBucket from item onto this instance, including the
    /// SelIndex and path fields as well as the priced values.
    /// </summary>
    public void Reset(ItemBucket item)
    {
        bucket_id = item.bucket_id;
        num = item.num;
        is_default = item.is_default;
        cost = item.cost;
        capacity = item.capacity;
        sell_price = item.sell_price;
        capacity = item.capacity;
        SelIndex = item.SelIndex;
        path = item.path;
    }
}
