/*
 * Serializable InfoBase wrapper for a notice list; each ItemNotice keeps id, status and creation
 * time as strings but type and is_read as integers.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InfoNoticeList : InfoBase
{
    public DataNoticeList data;
}

[Serializable]
public class DataNoticeList
{
    public List<ItemNotice> list;
}

[Serializable]
public class ItemNotice : ItemBase
{
    public string id;
    public string title;
    public string content;
    public int type;//通知类型1:分享/邀请朋友/通知2:当前活动(邀请朋友)/活动通知3:免责声明4:任务完成  
    public string status;//状态0:未审核1:已审核审核拒绝  
    public string create_time;
    public int is_read; //是否已读 0未读 1已读
}
