/*
 * Serializable InfoBase wrapper for one page of records, each an integer value, a remark and a
 * creation time, plus a total page count.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InfoLogSpeed : InfoBase
{
    public DataLogSpeed data;
}

[Serializable]
public class DataLogSpeed
{
    public List<ItemLogSpeed> list;
    public int allpage;
}

[Serializable]
public class ItemLogSpeed : ItemBase
{
    public int power_value; //牛奶变动 直接显示不需要加减
    public string remark; //牛奶记录备注
    public long create_time; //创建时间
}
