using System;

/// <summary>
/// Response with the prize won by one draw.
/// </summary>
[Serializable]
public class InfoLuckDrawResult : InfoBase
{
    public DataLuckDrawResult data;
}

[Serializable]
public class DataLuckDrawResult{
    public ItemLuckDrawResult result;
}

[Serializable]
public class ItemLuckDrawResult
{
    public int id; 
    public string name; //奖品名称，在抽奖界面会显示具体的奖品名称，在我的奖品中也会显示 
    public string sign; //标记 1：可兑换金币、2：赠送食物、3：增加加速百分比、4：增加加速秒数、5：其他（提现传5） 
    public int num; // 奖励的数值  比如 食物 100 返回100
    public int probability; // 概率 仅抽奖有效
    public string thumb; // 缩略图
    public string other;
}
