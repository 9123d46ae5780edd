using System;
using System.Collections.Generic;

/// <summary>
/// Friend list response; data starts non-null so pages can be appended.
/// </summary>
[Serializable]
public class InfoFriendList : InfoBase
{
    public DataFriendList data = new DataFriendList();
    /// <summary>
    /// Inserts before the last entry, keeping it at the end; on an empty list it inserts at 0.
    /// </summary>
    public void AddMsg(List<ItemFriend> list)
    {
        this.data.list_friends.InsertRange(Math.Max(this.data.list_friends.Count - 1, 0), list);
    }
}

[Serializable]
public class DataFriendList
{
    public int total_page;
    public List<ItemFriend> list_friends = new List<ItemFriend>();
}

[Serializable]
public class ItemFriend : ItemBase
{
    public string head_img;
    public string user_nickname;
    public string amount;
    public string invite_code;
    public int is_authentication;
    public bool ShowMore;

    public int type;
}
