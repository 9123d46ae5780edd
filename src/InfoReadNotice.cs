/*
 * Serializable holder for one notice record; unlike the other payload wrappers here it does not
 * derive from InfoBase.
 */
using System;

[Serializable]
public class ReadNotice {
    public ReadNoticeData data;
}
[Serializable]
public class ReadNoticeData
{
    public int id;
    public string title;
    public string content;
    public int type;
    public int status;
    public string create_time;
    public int is_read;
}
