using System;

/// <summary>
/// Response to a report, giving the user's restriction state in is_spite.
/// </summary>
[Serializable]
public class ErrorReport : InfoBase
{
    public ReportData data;
}

[Serializable]
public class ReportData
{
    public int user_id;
    public int is_spite;//倍速奖励是否被屏蔽 0:没被屏蔽  1被屏蔽 2被封号
}
