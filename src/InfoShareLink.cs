/*
 * Serializable InfoBase wrapper whose payload holds two strings, share_link and share_path.
 */
using System;

[Serializable]
public class InfoShareLink : InfoBase
{
    public DataShareLink data;
}

[Serializable]
public class DataShareLink
{
    public string share_link;
    public string share_path;
}
