/*
 * Serializable InfoBase wrapper listing background entries by id and thumb, plus qr_path and
 * head_img strings; PagingScroll.SetInvitePic reads each entry's thumb.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InfoSelectBackground : InfoBase
{
    public DataBackground data;
}

[Serializable]
public class DataBackground
{
    public List<DataBg> background;
    public string qr_path;
    public string head_img;
}

[Serializable]
public class DataBg : ItemBase
{
    public int id;
    public string thumb;
}
