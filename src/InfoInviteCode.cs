/*
 * Serializable InfoBase wrapper whose payload holds one InviteInfo record under invite_info.
 */
using System;

[Serializable]
public class InfoInviteCode : InfoBase
{
    public ItemInviteCode data;
}

[Serializable]
public class ItemInviteCode
{
    public InviteInfo invite_info;

}
