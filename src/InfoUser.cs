/*
 * Serializable InfoBase wrapper for a user profile payload. Datauser holds ids, food and coin
 * counts, balance, contact accounts and display data, plus nested InviteInfo and TxtContent
 * records. InviteInfo is also the payload of the invite-code wrapper and repeats the nickname,
 * code, image and contact fields.
 */
using System;

[Serializable]
public class InfoUser : InfoBase
{
    public Datauser data;
}

[Serializable]
public class Datauser
{
    public string user_id;
    public string invite_code;
    public int forage;

    public int current_coin;

    public string qq_account;

    public string wx_account;

    public int is_visible;
    public float user_money;
    public string user_nickname;
    public string head_img;

    public string lastid;
    public InviteInfo invite_info;

    public TxtContent explain;
}
[Serializable]
public class InviteInfo
{
    public string user_nickname;
    public string invite_code;
    public string head_img;
    public string qq_account;
    public string wx_account;
    public int is_visible;
}
