/*
 * Serializable InfoBase wrapper whose payload is a user id and an is_spite integer flag.
 */
using System;

[Serializable]
public class ClickReport : InfoBase
{
    public ClickReportData data;
}

[Serializable]
public class ClickReportData
{
    public int user_id;
    public int is_spite;
}
