/*
 * Serializable InfoBase wrapper around three integer counters, one of which is a remaining
 * cooldown.
 */
using System;

[Serializable]
public class AddNumResult : InfoBase
{
    public AddNumData data;
}

[Serializable]
public class AddNumData
{
    public int lottery_number;// 今天已抽奖次数  
    public int videos_number;// 今天已观看视频次数  
    public int cooling_sec;// 剩余秒数 大于0为仍在冷却中  
}
