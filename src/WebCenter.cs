/*
 * Sends every client request to the game server and applies the replies to client state. Each
 * method builds a form-encoded body, awaits Singleton<WebUtil>.Instance.RequestPost with an
 * endpoint path, and re-enables the triggering button when one is given. Only a successful reply,
 * where code equals 1 or success is true, changes shared state: the DataMng and ModelUser
 * singletons, view models fetched through VmCenter.GetVm, and the static WebUtil.user_token. Most
 * methods are async void, so callers cannot await them and get control back at the first await.
 * ReqFinishTask, AsyncRank and ReqIndexGetToken return a Task that can be awaited.
 */
using Newtonsoft.Json;
using QFramework;
using QFramework.Example;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class WebCenter : Singleton<WebCenter>
{
    /// <summary>
    /// With a private constructor the only instance is Singleton&lt;WebCenter&gt;.Instance. The
    /// non-static methods below, such as AsyncShareLink and AsyncFriendsCount, are reached through
    /// that instance.
    /// </summary>
    private WebCenter() { }

    public override void OnSingletonInit() { }

    /// <summary>
    /// The caller supplies client_type here, while the other login methods always send 0. On
    /// success the user record is saved, the token is set and the event switches to the PdMain
    /// procedure. The token is set before the event goes out, so any handler of the switch already
    /// sees it. A failed reply leaves all state untouched.
    /// </summary>
    public static async void ReqWechatRegister(string code, int client_type, string phone_model, string sys_version)
    {
        var data = string.Format("code={0}&client_type={1}&phone_model={2}&sys_version={3}", code, client_type, phone_model, sys_version);
        InfoWechatRegister info = await Singleton<WebUtil>.Instance.RequestPost<InfoWechatRegister>("user/wechat_register", data);
        Debug.Log(info);
        if (1 == info.code)
        {
            CL.DataBase.Save(info.data.userinfo);
            WebUtil.user_token = info.data.userinfo.user_token;
            TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdMain) });
        }

    }

    /// <summary>
    /// Sends the device model and operating system read from SystemInfo, and applies the same three
    /// success steps in the same order as ReqWechatRegister.
    /// </summary>
    public static async void ReqAppleRegister(string apple_id, string user_nickname)
    {
        int client_type = 0;

        string data = string.Format("apple_id={0}&client_type={1}&user_nickname={2}&phone_model={3}&sys_version={4}",
            apple_id, client_type, user_nickname, SystemInfo.deviceModel, SystemInfo.operatingSystem);
        InfoWechatRegister info = await Singleton<WebUtil>.Instance.RequestPost<InfoWechatRegister>("user/user_apple_login", data);

        if (1 == info.code)
        {
            CL.DataBase.Save(info.data.userinfo);
            WebUtil.user_token = info.data.userinfo.user_token;
            TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdMain) });
        }
    }

    /// <summary>
    /// code and type default to empty strings, and head_img and user_nickname are always sent
    /// empty. On success the current page is popped from Navigation before the login state is
    /// stored.
    /// </summary>
    public static async void ReqSmsRegister(string mobile, string code = "", string type = "")
    {
        int client_type = 0;

        string data = string.Format("mobile={0}&client_type={1}&head_img=&user_nickname=&phone_model={2}&sys_version={3}&code={4}&type={5}",
            mobile, client_type, SystemInfo.deviceModel, SystemInfo.operatingSystem, code, type);
        InfoWechatRegister info = await Singleton<WebUtil>.Instance.RequestPost<InfoWechatRegister>("user/user_mobile_login", data);
        Debug.Log(info);
        if (1 == info.code)
        {
            Navigation.Pop();
            CL.DataBase.Save(info.data.userinfo);
            WebUtil.user_token = info.data.userinfo.user_token;
            TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdMain) });
        }
    }

    /// <summary>
    /// Only the password goes through Uri.EscapeDataString, so reserved characters such as &amp; or
    /// = in it reach the server intact. The mobile number is sent unescaped. The button is
    /// re-enabled only on failure, together with the wrong-password toast. On success the page is
    /// popped instead.
    /// </summary>
    public static async void ReqPhonePwLogin(string mobile, string password, VmBtn btn = null)
    {
        int client_type = 0;
        string data = string.Format("mobile={0}&password={1}&client_type={2}&phone_model={3}&sys_version={4}",
            mobile, System.Uri.EscapeDataString(password), client_type, SystemInfo.deviceModel, SystemInfo.operatingSystem);
        InfoWechatRegister info = await Singleton<WebUtil>.Instance.RequestPost<InfoWechatRegister>("user/user_name_login", data);
        Debug.Log(info);
        if (1 == info.code)
        {
            Navigation.Pop();
            CL.DataBase.Save(info.data.userinfo);
            WebUtil.user_token = info.data.userinfo.user_token;
            TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdMain) });
        }
        else
        {
            UiCenter.Instance.ShowToast("密码错误，请重试");
            if (btn != null)
                btn.Interactable.Value = true;
        }
    }

    /// <summary>
    /// The three values are joined without escaping. The confirmation toast appears only on
    /// success, and a failed reply gives no feedback.
    /// </summary>
    public static async void ReqVerifyCode(string mobile, string type, string is_test )
    {
        string data = "mobile=" + mobile + "&type=" + type + "&is_test=" + is_test;
        InfoWechatRegister info = await Singleton<WebUtil>.Instance.RequestPost<InfoWechatRegister>("getverifycode/get_code", data);
        Debug.Log(info);
        if (1 == info.code)
        {
            UiCenter.Instance.ShowToast("验证码发送成功");
        }
    }

    /// <summary>
    /// The button is re-enabled before the result is checked. On success the invite panel is hidden
    /// and the inviter data is stored on ModelUser. The inviter's nickname goes to the VmMine
    /// label, and the server's own message is shown as a toast.
    /// </summary>
    public static async void ReqInviteCode(VmBtn btn, string invite_code)
    {
        string data = "invite_code=" + invite_code;
        InfoInviteCode info = await Singleton<WebUtil>.Instance.RequestPost<InfoInviteCode>("useraddons/binding_relationship", data);
        btn.SetEnable(true);
        if (1 == info.code)
        {
            UIKit.HidePanel<UiInviteCode>();
            MonoSingleton<ModelUser>.Instance.InviteInfo = info.data.invite_info;
            VmCenter.GetVm<VmMine>().TxtInviterName.Value = info.data.invite_info.user_nickname;
            UiCenter.Instance.ShowToast(info.msg);
        }
    }

    /// <summary>
    /// Posts an empty body and reads the reply as InfoShareLink.
    /// </summary>
    public static async void ReqMyShareLink()
    {
        InfoShareLink info = await Singleton<WebUtil>.Instance.RequestPost<InfoShareLink>("useraddons/binding_relationship", "");
        if (1 == info.code)
        {

        }
    }

    /// <summary>
    /// The result is kept in DataMng.MyDataLuckDrawResult and then handed to
    /// VmLuckDraw.SetResultID, so the stored copy and the view both hold the same reply data.
    /// </summary>
    public static async void ReqLuckDrawResult(VmBtn btn) 
    {
        InfoLuckDrawResult info = await Singleton<WebUtil>.Instance.RequestPost<InfoLuckDrawResult>("lottery/get_result", "");
        btn.SetEnable(true);
        if (1 == info.code)
        {
            VmLuckDraw vm = VmCenter.GetVm<VmLuckDraw>();
            MonoSingleton<DataMng>.Instance.MyDataLuckDrawResult = info.data;
            vm.SetResultID(info.data);
        }
    }

    /// <summary>
    /// Sends fixed ads_id=1 and source=1. BlackBg.Pop runs whether or not the request succeeded, so
    /// the overlay closes even on failure.
    /// </summary>
    public static async void ReqLuckDrawAdd(VmBtn btn)
    {
        var data = string.Format("ads_id={0}&source={1}", 1, 1);
        InfoLuckDraw info = await Singleton<WebUtil>.Instance.RequestPost<InfoLuckDraw>("lottery/add_num", data);
        btn.SetEnable(true);
        if (1 == info.code)
        {
            MonoSingleton<DataMng>.Instance.MyDataLuckDraw = info.data;
        }
        BlackBg.Pop();
    }

    /// <summary>
    /// Both the passed button and the VmTops coin button are re-enabled. The toast amount is
    /// computed before DataMng.Coin is overwritten. For example, an old balance of 100 and a
    /// returned my_coin of 150 shows 50. Swapping those two lines would always show 0.
    /// </summary>
    public static async void ReqCoinCollect(VmBtn btn)
    {
        InfoHomeIndex info = await Singleton<WebUtil>.Instance.RequestPost<InfoHomeIndex>("index/receiver_coin", "");
        btn.SetEnable(true);
        VmCenter.GetVm<VmTops>().BtnGetCoin.SetEnable(true);
        if (1 == info.code)
        {
            UiCenter.Instance.ShowToast($"领取牛币{info.data.my_coin - MonoSingleton<DataMng>.Instance.Coin}");
            MonoSingleton<DataMng>.Instance.Coin  = info.data.my_coin ;
            MonoSingleton<DataMng>.Instance.SetCoinProduct(info.data);

        }
    }

    /// <summary>
    /// No request is sent while DataMng.Grass is 0 or less. The button is re-enabled on every path,
    /// including that skipped one. On success both the grass count and the dairy item are replaced
    /// with the server's values.
    /// </summary>
    public static async void ReqFeedCow(VmBtn btn)
    {
        if (MonoSingleton<DataMng>.Instance.Grass > 0)
        {
            InfoHomeIndex info = await Singleton<WebUtil>.Instance.RequestPost<InfoHomeIndex>("index/feed", "");
            if (1 == info.code)
            {
                MonoSingleton<DataMng>.Instance.Grass = info.data.forage;
                MonoSingleton<DataMng>.Instance.MyItemDairy = info.data.dairy;
            }
        }
        btn.SetEnable(true);
    }

    /// <summary>
    /// On success the coin balance and the dairy item are both taken from the reply.
    /// </summary>
    public static async void ReqAddDoubleTime(VmBtn btn)
    {
        InfoHomeIndex info = await Singleton<WebUtil>.Instance.RequestPost<InfoHomeIndex>("index/add_double_production_time", "");
        btn.SetEnable(true);
        if (1 == info.code)
        {
            MonoSingleton<DataMng>.Instance.Coin = info.data.my_coin;
            MonoSingleton<DataMng>.Instance.MyItemDairy = info.data.dairy;
        }
    }

    /// <summary>
    /// type picks the view to fill. Type 1 fills the VmTask list. Type 2 fills both the daily list
    /// and the main list of VmGrassland. Type 3 updates VmProfit. Any other value only re-enables
    /// the button. A null button is allowed and is checked through IsNotNull.
    /// </summary>
    public static async void ReqGrasslandTask(IBtn btn, int type)
    {
        var data = string.Format("type={0}", type);
        Debug.Log(data);
        InfoGrasslandTaskList info = await Singleton<WebUtil>.Instance.RequestPost<InfoGrasslandTaskList>("grassland/task_list", data);
        if (btn.IsNotNull())
        {
            btn.SetEnable(true);
        }
        if (info.success)
        {
            switch (type)
            {
                case 1:
                    VmCenter.GetVm<VmTask>().mList.SetListItem<DataItem, VmItemTask>(info.data.datalist);
                    break;
                case 2:
                    VmGrassland vmGrassland = VmCenter.GetVm<VmGrassland>();
                    vmGrassland.mListDaily.SetListItem<DataItem, VmItemTaskBase>(info.data.dailylist);
                    vmGrassland.mList.SetListItem<DataItem, VmItemTaskBase>(info.data.datalist);
                    break;
                case 3:
                    VmCenter.GetVm<VmProfit>().UpdateVm(info.data.profit);
                    break;
            }
        }
    }

    /// <summary>
    /// On success the profit summary is set first, then the profit list is rebuilt from datalist.
    /// </summary>
    public static async void ReqProfit(IBtn btn)
    {
        Profit info = await Singleton<WebUtil>.Instance.RequestPost<Profit>("profit/index", "");
        if (info.success)
        {
           VmProfit  vmProfit = VmCenter.GetVm<VmProfit>();
           vmProfit.UpdateVm(info.data.profit);
           vmProfit.ListProfit.SetListItem<DataItem, VmItemTaskSpeed>(info.data.datalist);
        }
    }




    /// <summary>
    /// Always reports a watched ad with fixed ads_id and source of 1. On success the task's
    /// reward_num is added to DataMng.Milk locally, and use_num is incremented. cd is reset to 0
    /// before the item is pushed into VmGrassland, so the view shows the updated counts. The
    /// success flag is returned to awaiting callers.
    /// </summary>
    public static async Task<bool> ReqFinishTask(IBtn btn, DataItem item)
    {
        var data = string.Format("watch_ads={0}&ads_id={1}&task_id={2}&source={3}",
            1, 1, item.id, 1);
        Debug.Log(data);
        InfoTiny info = await Singleton<WebUtil>.Instance.RequestPost<InfoTiny>("grassland/notice_task", data);
        btn.SetEnable(true);
        if (info.success)
        {
            MonoSingleton<DataMng>.Instance.Milk += item.reward_num;
            item.use_num++;
            item.cd = 0;
            VmCenter.GetVm<VmGrassland>().UpdateByVmItem(item);
        }
        return info.success;
    }

    /// <summary>
    /// Only logs the free and watch counts and the countdown from the reply, and stores nothing.
    /// </summary>
    public static async void ReqExploreNum(VmBtn btn)
    {
        ExploreNum info = await Singleton<WebUtil>.Instance.RequestPost<ExploreNum>("explorecoin/get_explore_num", "");
        btn.SetEnable(true);
        if (1 == info.code)
        {
            Debug.Log("领牛币获取次数" + info.data.free_num + "/" + info.data.watch_num);
            Debug.Log("倒计时" + info.data.space_time);
        }

    }

    /// <summary>
    /// On success only logs each prize type and number in the returned list.
    /// </summary>
    public static async void ReqCoinLevel(string level, string type)
    {
        string data = "level=" + level + "&type=" + type;
        GameLevel info = await Singleton<WebUtil>.Instance.RequestPost<GameLevel>("explorecoin/game_level", data);
        if (1 == info.code)
        {
            Debug.Log("获取牛币关卡");
            Debug.Log(info.data.Count);
            for (int i = 0; i < info.data.Count; i++)
            {
                Debug.Log("类型:" + info.data[i].prize + "数量:" + info.data[i].number);
            }
        }
    }

    /// <summary>
    /// On success only logs the returned prize and number.
    /// </summary>
    public static async void ReqCoinPrize(string level, string type)
    {
        string data = "level=" + level + "&type=" + type;
        LevelPrize info = await Singleton<WebUtil>.Instance.RequestPost<LevelPrize>("explorecoin/get_prize", data);
        Debug.Log("关卡抽奖返回数据");
        if (1 == info.code)
        {
            Debug.Log("小游戏关卡抽奖" + info.data.prize);
            Debug.Log("小游戏关卡抽奖" + info.data.number);
        }
    }

    /// <summary>
    /// Posts type and stype to explorecoin/get_reward and reads the reply as InfoHomeIndex.
    /// </summary>
    public static async void ReqCoinReward(string type, string stype)
    {
        string data = "type=" + type + "&stype=" + stype;
        InfoHomeIndex info = await Singleton<WebUtil>.Instance.RequestPost<InfoHomeIndex>("explorecoin/get_reward", data);
        Debug.Log("领奖返回数据");
        if (1 == info.code)
        {

        }
    }

    /// <summary>
    /// The body always sends ads_id=1 and source=0, and only watch_ads comes from the arguments. On
    /// success coin, milk and grass are replaced with server values. BlackBg.Pop runs on every
    /// outcome.
    /// </summary>
    public static async void ReqGetRewardLuckDraw(IBtn btn, int watch_ads, int ads_id, int source)
    {
        var data = string.Format("watch_ads={0}&ads_id={1}&source={2}",
        watch_ads, 1, 0);
        InfoGetLuckDraw info = await Singleton<WebUtil>.Instance.RequestPost<InfoGetLuckDraw>("lottery/receive", data);
        btn.SetEnable(true);
        if (info.success)
        {
            MonoSingleton<DataMng>.Instance.Coin = info.data.my_coin;
            MonoSingleton<DataMng>.Instance.Milk = info.data.dairy.update_milk;
            MonoSingleton<DataMng>.Instance.Grass = info.data.forage;
        }
        BlackBg.Pop();
    }

    /// <summary>
    /// The reply is awaited but not used.
    /// </summary>
    public static async void ReqIndexSuperFeedTips()
    {
        await Singleton<WebUtil>.Instance.RequestPost<InfoSuperFeed>("index/super_feed_tips", "");
    }

    /// <summary>
    /// type must be 0, 1 or 2, which selects the good, almost or bad cache. Any other value leaves
    /// MyInfo null. open starts over: it sets page to 1 and empties and marks stale all three
    /// caches, not just the selected one.
    /// </summary>
    public static async void ReqBonusInviteFriend(int type = 0, bool add = false, bool open = false)
    {
        VmInviteCount vm = VmCenter.GetVm<VmInviteCount>();
        vm.type = type;
        if (open)
        {
            vm.page = 1;
            MonoSingleton<DataMng>.Instance.mInfoBonusFriendGood.NeedUpdate = true;
            MonoSingleton<DataMng>.Instance.mInfoBonusFriendGood.data.list.Clear();
            MonoSingleton<DataMng>.Instance.mInfoBonusFriendAlmost.NeedUpdate = true;
            MonoSingleton<DataMng>.Instance.mInfoBonusFriendAlmost.data.list.Clear();
            MonoSingleton<DataMng>.Instance.mInfoBonusFriendBad.NeedUpdate = true;
            MonoSingleton<DataMng>.Instance.mInfoBonusFriendBad.data.list.Clear();
        }
        InfoBonusFriend MyInfo = null;
        switch (type)
        {
            case 0:
                MyInfo = MonoSingleton<DataMng>.Instance.mInfoBonusFriendGood;
                break;
            case 1:
                MyInfo = MonoSingleton<DataMng>.Instance.mInfoBonusFriendAlmost;
                break;
            case 2:
                MyInfo = MonoSingleton<DataMng>.Instance.mInfoBonusFriendBad;
                break;
        }
        // Cache hit: when not opening, not appending and the cache is fresh, the stored list is
        // shown and no request is sent.
        if (!open && !add && !MyInfo.NeedUpdate)
        {
            vm.GoNoData.Value = false;
            vm.mList.SetListItem<ItemBonusFriend, VmItemFriendSatate>(MyInfo.data.list);
            vm.mList.Move2End.Value = false;
            return;
        }
        // add uses vm.page exactly as it is, so the caller must advance it before asking for the
        // next page. Without add, the request always starts from page 1.
        if (!add) vm.page = 1;
        var data = string.Format("type={0}&page={1}&size={2}", vm.type, vm.page, vm.size);
        Debug.LogError(data);
        InfoBonusFriend info = await Singleton<WebUtil>.Instance.RequestPost<InfoBonusFriend>("useraddons/bonus_invite", data);
        if (info.success)
        {
            // page_total is indexed by type, while status_total[0] and [1] feed the two fixed
            // labels whatever type was requested.
            vm.MaxPage = info.data.page_total[type];
            vm.TxtGood.Value = string.Format("非常活跃（{0}人）", info.data.status_total[0]);
            vm.TxtBad.Value = string.Format("已失效（{0}人）", info.data.status_total[1]);
            vm.TxtTips.Value = string.Format("说明：当牛的体力＞{0}%即为活跃牛，当牛的体力＜{1}%即为失效", info.data.active_power, info.data.active_power);
            vm.GoNoData.Value = info.data.list.Count <= 0;
            MyInfo.NeedUpdate = false;
            // When appending, the new page is added to the existing list, so requesting the same
            // page twice duplicates rows. Otherwise the whole cached data object is replaced by
            // the reply.
            if (add)
            {
                MyInfo.data.list.AddRange(info.data.list);
            }
            else
            {
                MyInfo.data = info.data;
            }

            vm.mList.SetListItem<ItemBonusFriend, VmItemFriendSatate>(MyInfo.data.list);
            vm.mList.Move2End.Value = false;
        }
    }

    /// <summary>
    /// The invite picture page is pushed before the request, so it opens at once and the share path
    /// is filled in once the reply arrives.
    /// </summary>
    public async void AsyncShareLink(VmBtn btn, int id)
    {
        Navigation.Push<UiInvitePic>(null);
        var data = string.Format("bg_id={0}", id);
        InfoShareLink info = await Singleton<WebUtil>.Instance.RequestPost<InfoShareLink>("useraddons/my_share_link", data);
        btn.SetEnable(true);
        if (info.success)
        {
            MonoSingleton<ModelUser>.Instance.MyShareLink = info.data.share_path;
        }
    }
    /// <summary>
    /// Every bucket in the cached list whose bucket_id equals id is reset from the returned bucket.
    /// The whole bottle list is then rebound so the view reflects the change.
    /// </summary>
    public static async void AsyncBuyOne(IBtn btn, int id, int num)
    {
        var data = string.Format("bucket_id={0}&num={1}", id, num);
        InfoBucketBuy info = await Singleton<WebUtil>.Instance.RequestPost<InfoBucketBuy>("bucket/buy", data);
        btn.SetEnable(true);
        if (info.success)
        {
            MonoSingleton<DataMng>.Instance.Coin = info.data.my_coin;
            VmSell vmSell = VmCenter.GetVm<VmSell>();
            foreach (var bucket in MonoSingleton<DataMng>.Instance.mInfoBucket.data.list)
            {
                if (id == bucket.bucket_id)
                {
                    bucket.Reset(info.data.bucket);
                }
            }
            vmSell.mListBucket.SetListItem<ItemBucket, VmItemBottle>(MonoSingleton<DataMng>.Instance.mInfoBucket.data.list);
            UiCenter.Instance.ShowToast(info.msg);
        }
    }

    /// <summary>
    /// Milk is reduced by the server's sub_milk, not by num. The dialog text multiplies num by the
    /// returned sell_price; for example, num 3 at price 2 shows 6.
    /// </summary>
    public static async void AsyncSaleOne(IBtn btn, int id, int num)
    {
        var data = string.Format("bucket_id={0}&num={1}", id, num);
        Debug.LogError(data);
        InfoBucketBuy info = await Singleton<WebUtil>.Instance.RequestPost<InfoBucketBuy>("bucket/sell", data);
        btn.SetEnable(true);
        if (info.success)
        {
            MonoSingleton<DataMng>.Instance.Milk -= info.data.sub_milk;
            MonoSingleton<DataMng>.Instance.mInfoBucket.UpdateOne(info.data.bucket);
            BlackBg.PushOnly<UiDlgSellOK>(null);
            VmCenter.GetVm<VmUiDlgSellOK>().TxtContent.Value = string.Format("售卖成功获得{0}元", num * info.data.bucket.sell_price);
        }
    }

    /// <summary>
    /// On success the whole response is cached in DataMng before the two invite counts are pushed
    /// to VmInviteInfo. The optional button is re-enabled after the request, whatever the outcome.
    /// </summary>
    public async void AsyncFriendsCount(IBtn btn = null)
    {
        InfoFriendsCount info = await Singleton<WebUtil>.Instance.RequestPost<InfoFriendsCount>("tribute/get_friends_total", "");
        if (info.success)
        {
            MonoSingleton<DataMng>.Instance.mInfoFriendsCount = info;
            VmCenter.GetVm<VmInviteInfo>().UpdateCount(info.data.invite_level_1, info.data.invite_level_2);
        }
        if (btn != null)
        {
            btn.SetEnable(true);
        }
    }

    /// <summary>
    /// Returns the cached ranking without a request unless NeedUpdate is set. The request asks for
    /// 50 entries. Each entry gets a 1-based index, and type 0 for milk or 1 for amount. After a
    /// failed request the same cache object is returned with its old data and NeedUpdate still set.
    /// </summary>
    public static async Task<InfoRank> AsyncRank()
    {
        if (!MonoSingleton<DataMng>.Instance.mInfoRank.NeedUpdate)
        {
            return MonoSingleton<DataMng>.Instance.mInfoRank;
        }
        var data = string.Format("num={0}", 50);
        InfoRank info = await Singleton<WebUtil>.Instance.RequestPost<InfoRank>("index/rank", data);
        if (info.success)
        {
            for (int i = 0; i < info.data.milk_rank.Count; i++)
            {
                info.data.milk_rank[i].index = i + 1;
                info.data.milk_rank[i].type = 0;
            }
            for (int i = 0; i < info.data.amount_rank.Count; i++)
            {
                info.data.amount_rank[i].index = i + 1;
                info.data.amount_rank[i].type = 1;
            }
            MonoSingleton<DataMng>.Instance.mInfoRank.NeedUpdate = false;
            MonoSingleton<DataMng>.Instance.mInfoRank.data = info.data;
        }
        
        return MonoSingleton<DataMng>.Instance.mInfoRank;
    }

    /// <summary>
    /// Passes the user id and DataMng.MoneyTaskToken to the Android bridge. ReqIndexGetToken is the
    /// method in this class that sets that token, so it should finish before this runs. There is no
    /// await, so the method runs synchronously.
    /// </summary>
    public async void OpenThirdTask(VmBtn btn = null)
    {
        MonoSingleton<BridgeAndroid>.Instance.OpenMoneyTask(MonoSingleton<ModelUser>.Instance.UserId, MonoSingleton<DataMng>.Instance.MoneyTaskToken);
        if (btn != null)
            btn.Interactable.Value = true;
    }

    public async void ReqYiLanReward(int taskId, VmBtn btn = null)
    {
    }

    /// <summary>
    /// Returns a Task so callers can await the token being stored before calling OpenThirdTask. On
    /// failure the previous token is kept.
    /// </summary>
    public static async Task ReqIndexGetToken(string device_id, string oaid)
    {
        string data = "device_id=" + device_id + "&oaid=" + oaid;
        InfoTiny info = await Singleton<WebUtil>.Instance.RequestPost<InfoTiny>("index/get_token", data);
        if (info.success)
        {
            MonoSingleton<DataMng>.Instance.MoneyTaskToken = info.data.token;
        }
    }

    /// <summary>
    /// Re-enables the button before checking the reply, and shows the received toast only on
    /// success.
    /// </summary>
    public static async void ReqGiftReceive(IBtn btn)
    {
        InfoLuckBox info = await Singleton<WebUtil>.Instance.RequestPost<InfoLuckBox>("gift/receive", "");
        btn.SetEnable(true);
        if (info.success)
            UiCenter.Instance.ShowToast("领取成功");
    }
}
