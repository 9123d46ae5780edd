/*
 * Serializable InfoBase wrapper for a startup configuration payload. Params mixes version and
 * update settings, a login switch, an ads list with weighting strings, a token switch, and a block
 * of integer game-tuning rates and limits. TxtContent and AdsItem are small records that Params
 * and other payloads here reuse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InfoInitParams : InfoBase
{
    public Params data;
}

[Serializable]
public class Params
{
    public string customer_service_wx;// 客服微信  
    public string version;  // 当前不强制更新版本号 
    public string _version;  // 当前强制更新版本号（只有出现大版本更新时 强制用户更新是才用到此参数  
    public string is_update_apk;  // 0/1 是否是 安装包更新(当此项为 y 时立即显示更新提示框)  
    public string app_market_download;  // 用户手动下载app  地址   
    public int open_activity; //- 是否弹起活动界面  才显示 "活动" 按钮 2/1   
    public string activity_img; // - 活动图片  
    public int event_kind; // - 0 是点击活动图片显示活动界面  1 点击活动图片打开外链接  
    public int is_mobile_login;  // 0/1 手机号登录开关 
    public List<AdsItem> ads;
    public string func_ads; // 额外的广告功能控制
    public string qq_ads_weight; // 流量主显示的流量百分比
    public string csj_ads_weight; // 穿山甲流量显示的流量百分比
    public string ads_is_enable_control; // 是否开启广告开关控制 



    //token控制
    public int token_is_valid; //1开启，0关闭


    #region

    /// <summary>
    /// Game-tuning integers; GetMiniFeedCost below reads feed_add_power and forage_conversion from
    /// this block.
    /// </summary>
    public int coin_speed;
    public int receive_coin_by_seconds;
    public int product_speed;
    public int tribute_speed;
    public int power_consume_speed;
    public int max_power;
    public int active_power;
    public int feed_add_power;
    public int forage_conversion;
    public int add_double_time;
    public int add_double_time_need_coin;
    public int today_award;
    public int certified_second;
    public int change_speed_condition; //加速活动
    public int add_speed_num;


    #endregion

    
    


    

    /// <summary>
    /// Multiplies feed_add_power by forage_conversion and returns the product as a long; with 10
    /// and 5 it returns 50.
    /// </summary>
    public long GetMiniFeedCost()
    {
        return feed_add_power* forage_conversion;
    }
}

[Serializable]
public class TxtContent
{
    public string title;
    public string body;
}
[Serializable]
public class AdsItem : ItemBase{
    public string val; // 广告位ID
    public string type; // banner(横幅)  inter(插屏)  video(视频)  reward(激励) Native(信息流)
    public string pos; // 使用的位置类型
}
