/*
 * Serializable InfoBase wrapper for a task-list payload: profit figures in DataProfit, which
 * extends DataCoinProduct, an AppletData block, and two lists of DataItem, one daily and one
 * general. DataItem merges the fields of two kinds of task entry into one class and adds helpers
 * that turn use_num and task_num into progress text and a progress-bar fill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InfoGrasslandTaskList : InfoBase
{
    public DataGrasslandTaskList data;
}

[Serializable]
public class DataGrasslandTaskList
{
    public DataProfit profit;
    public AppletData applet_data;
    public List<DataItem> dailylist;
    public List<DataItem> datalist;
}

[Serializable]
public class AppletData
{
    public List<int> aids;
    public string applet_id;
    public string applets_route;
    public int uid;
}

[Serializable]
public class DataProfit : DataCoinProduct
{
    public double today_money; //今日收益
    public double yesterday_money; //昨日收益
    public double all_money; //预期累计收益总额
    public long percent_coin; //当前积分占比加速
    public long my_power; //当前积分
}

[Serializable]
public class DataItem : ItemBase
{
    //ItemProfit
    public int id; //ID
    public string title; // 标题或列表中显示的简介
    public string description; // 任务描述
    public int task_num; // 任务条件
    public int reward_num; // 奖励提升程度(需要处理才是最终结果)
    public long time_space; // 时间间隔(单位s）
    public int link_type; // 链接类型 1:应用内链接 2:应用外链接
    public int use_num; // 已使用/占位（除法结果用于进度条）
    public string img_url;

    //ItemBonusTask
    public int type; // 任务类型有1=单次倒计时，2=每日任务
    public long cd; // 倒计时 秒（-1表示可以直接领取）
    public string reward_total; // 额外奖励总额度 @reward_num 乘以 @task_num  表示的是额外百分比加速
    public string unique_type; //1超级饲料 2加速卡 3定时宝箱 4炸弹 5完成任务额外加速倍速 

    /// <summary>
    /// Formats progress as used over required; use_num 3 and task_num 10 give "3/10".
    /// </summary>
    public string TxtPrecent()
    {
        return string.Format("{0}/{1}", use_num, task_num);
    }

    /// <summary>
    /// Casts to float before dividing so the fill is fractional: 3 and 10 give 0.3 rather than the
    /// integer 0. A task_num of 0 yields infinity, or NaN when use_num is also 0.
    /// </summary>
    public float ImgPrecent()
    {
        return (float)use_num / task_num;
    }

    public int BtnState()
    {
        return 1;
    }
}
