/*
 * Serializable InfoBase wrapper whose payload holds two invite-level counts kept as strings.
 */
using System;

[Serializable]
public class InfoFriendsCount : InfoBase
{
    public DataFriendsCount data;
}

[Serializable]
public class DataFriendsCount
{
    public string invite_level_1;
    public string invite_level_2;
}
