/*
 * Serializable reply and data shapes for the server's JSON interface. Typed replies derive from
 * InfoBase, which holds the shared code, msg, time and user fields plus a typed data member. Two
 * classes also carry client-side logic. ItemDairy turns its milk and power numbers into a display
 * string. DataCoinProduct advances a coin counter by elapsed time and pushes the progress to two
 * view models.
 */
using Newtonsoft.Json;
using UnityEngine;
using QFramework.Example;

[System.Serializable]
public class InfoBase
{
    public int code;
    public string msg;
    public long time;
    public User user;
    /// <summary>
    /// A reply counts as successful only when code is exactly 1; every other code, including an
    /// unset 0, reads as failure.
    /// </summary>
    public bool success => code == 1;

    /// <summary>
    /// A client-side flag that starts true on every new instance.
    /// </summary>
    public bool NeedUpdate = true;
}

[System.Serializable]
public class User
{
    public string id;
    public string user_nickname;
    public string head_img;
    public int client_type;
}
[System.Serializable]
public class DataBase
{
    public DataBase()
    {
    }
}
[System.Serializable]
public class ItemBase
{
    public ItemBase()
    {
    }

}
/** 接口测试用  */
[System.Serializable]
public class InfoTest
{
    /// <summary>
    /// The code is kept as a string and reads "-100" until a reply or caller assigns it.
    /// </summary>
    public string code { get { return mCode; } set { mCode = value; } } /** -1：未连接报文、>=0 错误码 */
    private string mCode = "-100";
    public string msg;
    public int time;
    public string data;
    public string user;
    public InfoTest()
    {
       
    }

}

#region 版本检测信息
[System.Serializable]
public class InfoCheckVersion : InfoBase
{
    public DataCheckVersion data;
    public InfoCheckVersion()
    {
       
    }
}
[System.Serializable]
public class DataCheckVersion
{
    /** 新版本数值 */
    public string version;
    /** 新版本号 */
    public string version_name;
    /** 是否更新APP标识 */
    public string is_update_apk;
    /** 版本更新简介 */
    public string app_readme;
    /** APP大小 */
    public string app_size;
    /** APP名称 */
    public string app_name;
    /** IOS下载地址 */
    public string app_ios_download;
    /** 安装包类型 2：官方 10：TapTap */
    public string app_type;
    public string force;
}
#endregion
#region 微信登陆相关登陆
[System.Serializable]
public class InfoTiny : InfoBase
{
    public DataTiny data;

    public InfoTiny()
    {
       
    }

}
[System.Serializable]
public class DataTiny
{
    public long my_coin;
    /** 回传token字段 */
    public string token;
}
#endregion
#region 微信登陆相关数据
[System.Serializable]
public class InfoWechatRegister : InfoBase
{
    public DataWechatRegister data;
    public InfoWechatRegister()
    {
      
    }
}
[System.Serializable]
public class DataWechatRegister
{
    /** 用户信息 */
    public ItemUserInfo userinfo;
}
[System.Serializable]
public class ItemUserInfo
{
    /// <summary>
    /// The constructor body runs after this initializer, so every instance made with new starts
    /// with an empty token instead.
    /// </summary>
    public string user_token = "aaa";
    public int id;
    /** 用户头像 */
    public string head_img;
    /** 用户昵称 */
    public string user_name;
    /** 微信昵称 */
    public string user_nickname;
    /** 性别 0：默认男 1：男 2：女 */
    public int sex;
    /** 终端类型  区分正式渠道、测试渠道、调试渠道 只有符合当前终端才需要弹窗 0：显示全部渠道（正式） 1：显示全部渠道（测试） 2：显示全部渠道（debug） 3：显示对应渠道弹窗 */
    public int client_type;

    public ItemUserInfo()
    {
        user_token = "";
    }
}
#endregion
#region 首页数据结构
/// <summary>
/// 更加彻底的解决一切数据错误问题---服务器发什么，客户端存什么，绝不做任何修改
/// </summary>
[System.Serializable]
public class InfoHomeIndex : InfoBase
{
    public DataHomeIndex data;
}
[System.Serializable]
public class DataHomeIndex
{
    /** 余额 */
    public long my_coin;
    /** 流产金币 */
    public long finish_coin;
    /** 已产：此刻已经产了这么多金币 */
    public long pass_coin;
    /** 已流产量 */
    public long receive_coin;
    /** 1分钟产多少金币。每次点击领取，若设置了只有活跃挂机的情况下产，那么做相应的倒计时即可默认值：1 静态值 */
    public long coin_speed;
    /** 1分钟吃掉多少腾吉。点击领取就向上取整，系统自动领取 */
    public long finish_seconds;
    /** 已吃* */
    public long pass_seconds;
    /** 活动倍数，开启后取相应倍率 */
    public int clock;
    /** 牧场上的金币总量 用于统计在线上总产量的，后续数值过大考虑设置上限 */
    public long product_coin;
    /** 周活跃度增加标识 大于下方算法加速数值7则需要显示技能。点击 */
    public long add_coin_speed;
    /** 牛马粮草货币，1点击即产1粮草。默认上限70 默认值0 持续性产出，差额是低于上限才行 */
    public int forage;
    /** 牛奶数据 */
    public ItemDairy dairy;
    /** 用户贡献*/
    public long tribute_box;
    /** 是否有福利签到活动 */
    public int activity;
}

[System.Serializable]
public class ItemDairy
{
    public int id;
    /** 体力  */
    public int power;
    /** 更新时间点：上次领取数量 */
    public long update_milk;
    /** 体力产奶速度 点击喂养时否需要判断喂养增加的体力大于产出速度，或者产出速度*/
    public int product_speed;
    /** 体力消耗速度 */
    public int power_consume_speed;
    /** 金币双倍秒数 */
    public long double_sec;
    /** 产奶开始时间戳 */
    public long start_time;
    /** 产奶结束时间戳 */
    public long end_time;

    /** 双倍时间 */
    public long TimeEndDouble = 0;
    /** 牛奶产量 */
    public long MilkProductSec = 0;
    public long TimeSync = 0;

    public void AddMilk()
    {
        var timeNow = CLMath.GetUnixTime();
    }

    public string PowerPercent
    {
        get
        {
            // With zero or negative power, the label shows the feed prompt instead of a figure.
            if (power <= 0)
            {
                return $"喂养";
            }
            // Adding half the divisor before the float division and then truncating rounds to the
            // nearest whole number. For example, MilkProductSec 7 and power_consume_speed 4 give
            // (7 + 2) / 4 = 2.25, shown as 2, where plain 7 / 4 = 1.75 would truncate to 1.
            var percent = (float)(MilkProductSec + power_consume_speed / 2) / power_consume_speed;
            return $"体力{(int)percent}%";
        }
    }
}
#endregion
#region
[System.Serializable]
public class DataCoinProduct
{
    public long my_coin;
    public long finish_coin;
    public long pass_coin;
    public long receive_coin;
    public long coin_speed;
    /** 时间差 */
    public long TimeSync;
    public void AddCoin(long diff)
    {
        // Gains diff × coin_speed / 10 in integer arithmetic, so small products truncate: diff 1
        // with coin_speed 5 adds 0.
        pass_coin += diff * coin_speed / 10;
        // Rolls over at most one full batch per call. For example, finish_coin 100, pass_coin 90,
        // diff 5, coin_speed 40: pass_coin becomes 110, so receive_coin gains 100 and pass_coin
        // drops to 10.
        if (pass_coin > finish_coin)
        {
            receive_coin += finish_coin;
            pass_coin -= finish_coin;
        }
        // The fraction is pushed raw to the coin circle and as a two-decimal percentage to the
        // profit text. Continuing the example, 10 / 100 gives 0.1, shown as "采集中：10.00%".
        double percent = (double)pass_coin / finish_coin;
        VmCenter.GetVm<VmProfit>().TxtProgress.Value = string.Format("采集中：{0:f2}%", 100.0 * percent);
        VmCenter.GetVm<VmCoinCircle>().mPercent.Value = percent;
    }
}
#endregion
