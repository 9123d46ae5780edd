/*
 * Serializable InfoBase wrapper whose payload pairs a DataProfit with a list of DataItem tasks.
 * ProfitItem repeats DataItem's profit fields, with time_space as an int rather than a long.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Profit : InfoBase
{
    public ProfitReturnData data;
}

[Serializable]
public class ProfitReturnData
{
    public DataProfit profit;
    public List<DataItem> datalist;
}

[Serializable]
public class ProfitItem : ItemBase
{
    public int id; //ID
    public string title; // 标题或列表中显示的简介
    public string img_url; // 图标
    public string description; // 任务描述
    public int task_num; // 任务条件
    public int reward_num; // 奖励提升程度(需要处理才是最终结果)
    public int time_space; // 时间间隔(单位s）
    public int link_type; // 链接类型 1:应用内链接 2:应用外链接
    public int use_num; // 已使用/占位（除法结果用于进度条）
}
