/*
 * Wraps, on top of InfoBase, a payload of two account strings and a visibility flag.
 */
using System;

[Serializable]
public class SocialContact : InfoBase
{
    public SocialContactData data;
}

[Serializable]
public class SocialContactData
{
    public string qq_account;
    public string wx_account;
    public int is_visible;
}
