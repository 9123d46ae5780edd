/*
 * Serializable InfoBase wrapper for a balance payload: a withdrawal count, the balance,
 * authentication and notice flags, an explanatory TxtContent, and a list of ItemOption choices,
 * each with an amount, an id, an audit flag and its own daily count.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InfoGetMyMoney : InfoBase
{
    public DataGetMyMoney data;
}

[Serializable]
public class DataGetMyMoney
{
    public int withdraw_count; //今日已提现次数
    public string oauth_qr; //认证二维码地址
    public float user_money; //用户余额
    public int authentication; //是否已认证 1是 0否
    public TxtContent explain;
    public int is_official_accept; //是否开启官方打款提示 1开启 0关闭

    public List<ItemOption> withdraw_option;
}

[Serializable]
public class ItemOption : ItemBase
{
    public float money;
    public int is_audit;
    public int id;
    public int withdraw_num; //当日已提现次数
}
