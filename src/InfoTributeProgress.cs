/*
 * Serializable InfoBase wrapper for a running total, a speed and a capacity, plus a list of
 * progress entries that each carry a start and an end timestamp.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InfoTributeProgress : InfoBase
{
    public DataTributeProgress data;
}

[Serializable]
public class DataTributeProgress
{
    public long total; //贡献牛奶总数大于0表示贡献正在进行中
    public int tribute_speed; //贡献牛奶速度
    public int max_capacity; //最大贡献牛奶数量
    public List<ItemTributeProgress> progress;
}

[Serializable]
public class ItemTributeProgress:ItemBase
{
    public long start_time;
    public long end_time;


}
