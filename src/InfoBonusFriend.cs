/*
 * Holds a paged friend list for a bonus screen and merges later pages into it. Neither AddMsg
 * appends: each inserts the new page ahead of trailing entries, so the one or two items already at
 * the end stay there.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InfoBonusFriend : InfoBase
{
    public DataBonusFriend data = new DataBonusFriend();
    public void AddMsg(List<ItemBonusFriend> list)
    {
        if (this.data.list.Count > 0)
        {
            // Inserts before the current last entry so that entry stays last; with 3 items the new
            // page goes in at index 2.
            this.data.list.InsertRange(this.data.list.Count - 1, list);
        }
        else
        {
            this.data.list.InsertRange(0, list);
        }
    }
}

[Serializable]
public class DataBonusFriend
{
    public List<ItemBonusFriend> list = new List<ItemBonusFriend>();
    public List<int> status_total;// 0 未满足条件 1已双方添加好友  2已认证 3已满足签到天数需求 （云控）
    public List<int> page_total;
    public int active_power;// 是否上传好友状态 0未上报余额宝状态  1已上报
    public void AddMsg(List<ItemBonusFriend> list)
    {
        // Keeps up to two trailing entries at the end; Math.Max clamps the index to 0, so a list
        // of fewer than two items takes the page at its start.
        this.list.InsertRange(Math.Max(this.list.Count - 2, 0), list);
    }
}

[Serializable]
public class ItemBonusFriend : ItemBase
{
    public string head_img;
    public string user_nickname;
    public long end_time;// 截至时间（参数：tribute_time）
    public int power_percent;
    public bool ShowBtnMore;
    public int type; //任务类型1邀请余额宝好友2签到3广告浏览H5完成任务给余额宝加速4提升手机系统版本 
}
