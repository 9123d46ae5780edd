/*
 * Serializable InfoBase wrapper for one page of change records plus a total page count; each
 * change amount is a signed string rather than a number.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InfoLogCoin : InfoBase
{
    public DataLogCoin data;
}

[Serializable]
public class DataLogCoin
{
    public List<ItemLogCoin> list;
    public int allpage;
}

[Serializable]
public class ItemLogCoin : ItemBase
{
    public string power_value; //牛奶变动 正加负减
    public string change_coin; //金币变动 正加负减
    public string change_forage; //食物变动 正加负减
    public string remark; //牛奶记录备注
    public long create_time; //创建时间
}
