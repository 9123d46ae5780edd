/*
 * Serializable InfoBase wrapper whose payload is a single float money balance.
 */
using System;

[Serializable]
public class UserAduit : InfoBase
{
    public UserAduitData data;
}

[Serializable]
public class UserAduitData
{
    public float user_money;
}
