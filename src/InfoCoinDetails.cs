/*
 * Serializable InfoBase wrapper whose payload is directly a list of balance-change records; each
 * keeps before and after amounts as floats but the change amount as a string, plus two timestamps,
 * a remark and an order number.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InfoMoneyDetails : InfoBase
{
    public List<ItemMoneyDetails> data;

}

[Serializable]
public class ItemMoneyDetails : ItemBase
{
    public int aid; //log表id
    public int user_id; // 用户id
    public float before_money; //变动前金额
    public string change_money; //变动金额
    public float after_money; //变动后金额
    public int change_type;//变动类型
    public long create_time; //创建时间
    public long update_time; //修改时间
    public string remark; //备注
    public string order_no; //订单号
}
