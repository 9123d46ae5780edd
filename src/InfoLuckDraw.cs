/*
 * Serializable InfoBase wrapper for a draw list with daily counters, plus helpers that map entries
 * to their list positions.
 */
using System; 
using System.Collections.Generic;

[Serializable]
public class InfoLuckDraw:InfoBase
{
    public DataLuckDraw data;
}

[Serializable]
public class DataLuckDraw
{
    public List<ItemLuckDraw> list;
    public int lottery_number;// 今天已抽奖次数 
    public int videos_number;// 今天已观看视频次数 
    public int cooling_sec;// 剩余秒数 大于0为仍在冷却中  


    public int everyday_lottery_number;// 每日最多抽奖次数  
    public int watch_videos_lottery_number;

    /// <summary>
    /// Stamps each entry with its current position in list; the stored index goes stale if the list
    /// is later reordered or replaced without calling this again.
    /// </summary>
    public void RecordListIndex()
    {
        for(int i=0;i< list.Count; i++)
        {
            list[i].index = i;
        }
    }

    /// <summary>
    /// Linear scan returning the position of the first entry whose id matches, or -1 when none
    /// does, for example on an empty list.
    /// </summary>
    public int GetListIndexByID(int id)
    {
        for (int i = 0; i < list.Count; i++)
            if (id == list[i].id)
                return i;

        return -1;
    }
}

[Serializable]
public class ItemLuckDraw: ItemBase
{ 
    public int id; 
    public string name;
    public string thumb;

    public int index;
}
