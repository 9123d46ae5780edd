/*
 * Serializable InfoBase wrapper whose payload reports coin totals and rates as longs, an integer
 * food count and an ItemDairy object.
 */
using System;

[Serializable]
public class InfoGetLuckDraw:InfoBase
{
    public DataGetLuckDraw data;
}

[Serializable]
public class DataGetLuckDraw
{
    public long my_coin;//金币数量 
    public long finish_coin;//已挖好的金币 点击领取时这些值会减少 
    public long pass_coin;//溢出的金币  
    public long receive_coin;// 每次领取可以领取多少 
    public long coin_speed;//金币增速 
    public int forage; //食物数量 
    public ItemDairy dairy;
}
