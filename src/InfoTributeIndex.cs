using System;
using System.Collections.Generic;

/// <summary>
/// Response for the tribute screen; data starts non-null so AddMsg can run before any response
/// arrives.
/// </summary>
[Serializable]
public class InfoTributeIndex : InfoBase
{
    public DataTributeIndex data = new DataTributeIndex();
    /// <summary>
    /// Inserts the new page before the last existing entry, so that entry stays last. An empty list
    /// takes the page at 0.
    /// </summary>
    public void AddMsg(List<ItemTributeFriend> list)
    {
        this.data.list_friends.InsertRange(Math.Max(this.data.list_friends.Count - 1, 0), list);
    }
}

[Serializable]
public class DataTributeIndex
{
    public long my_coin;
    public long current_capacity;
    public int upgrade_level;
    public long upgrade_capacity;
    public long upgrade_cost;
    public int total_page;

    /// <summary>
    /// Stays -1 until a response sets a level.
    /// </summary>
    public int user_level = -1;
    public List<ItemTributeFriend> list_friends = new List<ItemTributeFriend>();
}

[Serializable]
public class ItemTributeFriend : ItemBase
{
    public string head_img;
    public string user_nickname;
    public long milk;
    public long start_time;
    public long end_time;
    public int is_tribute;
    public bool ShowMore;

    public int type;
    public int invite_level;

}
