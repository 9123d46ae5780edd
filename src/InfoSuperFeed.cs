/*
 * Serializable InfoBase wrapper whose payload reports food, coin and milk deductions, additions
 * and resulting totals.
 */
using System;

[Serializable]
public class InfoSuperFeed : InfoBase
{
    public DataSuperFeed data;
}

[Serializable]
public class DataSuperFeed
{
    public long sub_forage;
    public long cost_coin;
    public long add_milk;
    public int forage;
    public long milk;
    public long current_coin;
}
