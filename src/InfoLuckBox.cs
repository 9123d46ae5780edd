/*
 * Serializable InfoBase wrapper whose payload combines one ItemResult, describing a single prize
 * with its id, name, amount and probability, with updated coin, food and gift counts and an
 * ItemDairy.
 */
using System;

[Serializable]
public class InfoLuckBox : InfoBase
{
    public DataLuckBox data;
}

[Serializable]
public class DataLuckBox
{
    public ItemResult result;
    public int gift_number;
    public long my_coin;
    public long finish_coin;
    public long receive_coin;
    public long coin_speed;
    public long forage;
    public ItemDairy dairy;
}

[Serializable]
public class ItemResult
{
    public int id;
    public string name;
    public string sign;
    public int num;
    public string other;
    public int probability;

    public string thumb;
}
