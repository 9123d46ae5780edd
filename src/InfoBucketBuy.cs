/*
 * Serializable InfoBase wrapper whose payload reports a coin total, a milk deduction and one
 * ItemBucket.
 */
using System;

[Serializable]
public class InfoBucketBuy : InfoBase
{
    public DataBucketBuy data;
}


[Serializable]
public class DataBucketBuy
{
    public long my_coin;//当前用户金币

    public long sub_milk;

    public ItemBucket bucket;
}
