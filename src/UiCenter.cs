/*
 * Opens and fills the game's UI panels: most methods show a panel, fetch that panel's view model
 * from VmCenter, and often post a request through WebUtil first, storing the result in DataMng
 * before binding it. VmCenter keeps one view model per type for the whole session, so paging
 * state, cached lists and button delegates persist between openings of the same screen. Methods
 * that take an IBtn receive a button that VmBtn.OnBtn has already disabled, and they re-enable it
 * once their request returns. The lower half defines bindable wrappers around single values and
 * reusable lists, which raise change notifications for the views.
 */
using Cysharp.Threading.Tasks;
using Loxodon.Framework.ViewModels;
using QFramework;
using QFramework.Example;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class UiCenter : Singleton<UiCenter>
{
    /// <summary>
    /// Handle of the pending toast-hide timer; it is non-null only while a timer is running, and
    /// the timer's own callback disposes it and sets it back to null.
    /// </summary>
    private IDisposable mDpDelay;
    ResLoader mResLoader = ResLoader.Allocate();

    private UiCenter()
    {
        // Initializes the resource kit once, when the singleton instance is first constructed.
        ResKit.Init();
    }

    public override void OnSingletonInit()
    {

    }

    public override void Dispose()
    {
    }

    public void ShowUiLogin()
    {
        UIKit.ShowPanel("UiLogin");
    }

    public void OutputLog(string txt)
    {
    }

    /// <summary>
    /// The text is replaced on every call, but a hide timer is started only when none is pending.
    /// For example, toasts at 0 s and 2 s both hide at 3 s, so the second text shows for about one
    /// second.
    /// </summary>
    public void ShowToast(string tips)
    {
        UIKit.OpenPanel<UiToast>(UILevel.PopUI);
        VmCenter.GetVm<VmToast>().TxtTips.Value = tips;
        if (mDpDelay.IsNotNull()) return;
        mDpDelay = Observable.Timer(TimeSpan.FromSeconds(3)).Subscribe(_ =>
        {
            UIKit.HidePanel<UiToast>();
            mDpDelay.Dispose(); mDpDelay = null;
        });
    }

    internal void ShowDlgUpgradeTributeLv()
    {
        UIKit.OpenPanel<UiPopTributeUpgrade>(UILevel.PopUI);
        // CurrentCost is written by ShowIndexTribute from the tribute/index response, so this text
        // shows the cost from the last time that screen loaded.
        VmCenter.GetVm<VmPopTributeUpgrade>().TxtInfoCur.Value = string.Format("升级将消耗{0}牛币", DataMng.Instance.CurrentCost);
    }

    public async void ShowLuckDraw()
    {
        BlackBg.Push<UiLuckDraw>();
        // The panel is pushed before the request, and only DataMng is updated on success; on
        // failure MyDataLuckDraw keeps its previous value.
        var reqData = await WebUtil.Instance.RequestPost<InfoLuckDraw>("lottery/index", "");
        if (reqData.success)
        {
            DataMng.Instance.MyDataLuckDraw = reqData.data;
        }
    }

    public void ShowSellOne(ItemBucket item)
    {
        BlackBg.Push<UiSaleOne>();
        var vm = VmCenter.GetVm<VmSaleOne>();
        if (item.num > 0)
        {
            vm.Num = 1;
        }
        // The else branch overwrites the earlier num check, so the starting quantity is 1 when
        // is_default is positive and 0 otherwise.
        if (item.is_default > 0)
        {
            vm.Num = 1;
        }
        else
        {
            vm.Num = 0;
        }
        vm.UpdateVm(item);
    }

    /// <summary>
    /// Delegates are assigned fresh on each call, so handlers from an earlier dialog do not pile
    /// up. OK is bound to BtnClose.OnBtn, so it disables the close button and hides the panel, then
    /// runs delOK. Adding a null delOK leaves the delegate unchanged.
    /// </summary>
    public void ShowDlgIconAOK(string content, string btn, string icon, Action delOK = null)
    {
        UIKit.OpenPanel<UiDlgIconAOK>();
        var vm = VmCenter.GetVm<VmUiDlgIconAOK>();
        vm.TxtContent.Value = content;
        vm.TxtBtn.Value = btn;
        vm.SpriteIcon.Value = icon;
        vm.BtnClose.DelOnBtn = () => { UIKit.HidePanel<UiDlgIconAOK>(); };
        vm.BtnOK.DelOnBtn = vm.BtnClose.OnBtn;
        vm.BtnOK.DelOnBtn += delOK;
    }

    public void ShowDlgAddDoubleTime()
    {
        UIKit.OpenPanel<UiDlgAddTimeDoubleCoin>();
        var vm = VmCenter.GetVm<VmDlgAddTimeDoubleCoin>();
        // Shows the coin cost and the duration produced by CLMath.GetSpanTime, both wrapped in
        // rich-text color tags.
        vm.TxtContent.Value = string.Concat("是否消耗" + string.Format("<color=#FF9100>{0}牛币</color>\n", DataMng.Instance.mInfoInitParams.data.add_double_time_need_coin)
                                        , "增加<color=#FF9100>" + CLMath.GetSpanTime(DataMng.Instance.mInfoInitParams.data.add_double_time) + "</color>牛奶生产速度翻倍时间");

    }

    /// <summary>
    /// Hides every main page and enables all five bottom tabs, then disables the tab that was
    /// pressed. The last step must come after the loop of enables, or that tab would be turned back
    /// on.
    /// </summary>
    public void HideMainPageAll(IBtn btn)
    {
        UIKit.HidePanel<UiGrassland>();
        UIKit.HidePanel<UiBonus>();
        UIKit.HidePanel<UiProfit>();
        UIKit.HidePanel<UiMine>();
        UIKit.HidePanel<UiTops>();
        UIKit.HidePanel<UiGameMain>();
        var vm = VmCenter.GetVm<VmBottom>();
        vm.BtnBonus.SetEnable(true);
        vm.BtnGrass.SetEnable(true);
        vm.BtnFeed.SetEnable(true);
        vm.BtnMine.SetEnable(true);
        vm.BtnProfit.SetEnable(true);
        btn.SetEnable(false);
    }

    public async void ShowCowCoin()
    {
        Debug.Log("打开牛币界面");
        var rData = await WebUtil.Instance.RequestPost<ExploreNum>("explorecoin/get_explore_num", "");
        // Both panels open after the request finishes, whether or not it succeeded; only the
        // explore view model depends on success.
        UIKit.OpenPanel<UiCowCoin>();
        UIKit.OpenPanel<UiExlpore>();
        if (rData.success)
            VmCenter.GetVm<VmExplore>().UpdateVm(rData.data);

    }

    public void ShowDlgResultLuckDraw(DataLuckDrawResult data)
    {
        BlackBg.Push<UiDlgResultLuckDraw>();
        var vm = VmCenter.GetVm<VmDlgResultLuckDraw>();
        vm.SpriteIcon.Value = data.result.thumb;
        // For example, a result num of 5 is shown as "X5".
        vm.TxtNum.Value = string.Format("X{0}", data.result.num);
    }
    public void ShowDlgAddNumLuckDraw(DataLuckDraw data)
    {
        BlackBg.Push<UiDlgAddNumLuckDraw>();
        var vm = VmCenter.GetVm<VmDlgAddNumLuckDraw>();
        // Both numbers come straight from the lottery data passed in: the video-exchange ticket
        // count and the remaining video count.
        vm.TxtContent.Value = string.Format("是否观看视频兑换{0}张转盘券?", data.watch_videos_lottery_number);
        vm.TxtTips.Value = string.Format("每天晚上20点整重置视频次数（剩余{0}次）", data.videos_number);
    }

    public void ShowDlgTxt(string msg, string btn, Action action = null)
    {
        UIKit.OpenPanel<UiDlgTxt>();
        var vm = VmCenter.GetVm<VmDlgTxt>();
        vm.TxtContent.Value = msg;
        vm.TxtBtn.Value = btn;
        // This copies the close button's delegate as it is right now, so OK does what close does
        // and then runs action. Because the delegate is reassigned on each call, actions from
        // earlier dialogs are dropped.
        vm.BtnOK.DelOnBtn = vm.BtnClose.DelOnBtn;
        if (action.IsNotNull()) vm.BtnOK.DelOnBtn += action;
    }
    /// <summary>
    /// Each tab that is still interactable requests its invite bonus data; btn is enabled again.
    /// </summary>
    public void ShowFriendCount(IBtn btn)
    {
        Navigation.Push<UiInviteCount>();
        var vm = VmCenter.GetVm<VmInviteCount>();
        // Each interactable tab fires its own request in turn, and nothing here waits on their
        // results before btn is re-enabled.
        if (vm.TogOne.Interactable.Value)
        {
            WebCenter.ReqBonusInviteFriend(vm.TogOne.Index, false, true);
        }
        if (vm.TogTwo.Interactable.Value)
        {
            WebCenter.ReqBonusInviteFriend(vm.TogTwo.Index, false, true);
        }
        if (vm.TogThree.Interactable.Value)
        {
            WebCenter.ReqBonusInviteFriend(vm.TogThree.Index, false, true);
        }
        if (btn != null) btn.SetEnable(true);
    }

    public void ShowBuyOne(ItemBucket item)
    {
        BlackBg.Push<UiBuyOne>();
        var vm = VmCenter.GetVm<VmBuyOne>();
        // Unlike selling, buying always starts at a quantity of 1.
        vm.Num = 1;
        vm.UpdateVm(item);
    }

    public async void ShowSuperFeedInfo(IBtn btn)
    {
        // The tip numbers (forage spent, coins spent, milk gained) are read from the response data
        // to build the confirmation text.
        var reqData = await WebUtil.Instance.RequestPost<InfoSuperFeed>("index/super_feed_tips", "");
        btn.SetEnable(true);
        // The confirm action passes the text dialog's own OK button, which OnBtn has disabled, so
        // ShowSuperFeedOK can re-enable it once the feed request returns.
        UiCenter.Instance.ShowDlgTxt(string.Concat(string.Format("即将消耗<color=#FF9100>{0}g</color>青草", reqData.data.sub_forage)
            , string.Format("<color=#FF9100>{0}牛币</color>\n", reqData.data.cost_coin)
            , string.Format("快速获得<color=#FF9100>{0}L牛奶</color>", reqData.data.add_milk)
            ), "超级喂养", () => { UiCenter.Instance.ShowSuperFeedOK(VmCenter.GetVm<VmDlgTxt>().BtnOK); });
    }
    /// <summary>
    /// On success it writes the new coin, grass and milk totals into DataMng. It then reuses the
    /// text dialog with no action, which replaces OK's delegate, so pressing OK again does not
    /// repeat the feed.
    /// </summary>
    public async void ShowSuperFeedOK(IBtn btn)
    {
        var reqData = await WebUtil.Instance.RequestPost<InfoSuperFeed>("index/super_feed", "");
        btn.SetEnable(true);
        if (reqData.success)
        {
            DataMng.Instance.Coin = reqData.data.current_coin;
            DataMng.Instance.Grass = reqData.data.forage;
            DataMng.Instance.Milk = reqData.data.milk;
            UiCenter.Instance.ShowDlgTxt(string.Format("获得{0}L牛奶", reqData.data.add_milk), "确定");
        }
    }

    /// <summary>
    /// type picks the endpoint, the cached DataMng list and the title: 0 is coin, 1 is power and 2
    /// is forage. Any other type keeps the coin URL but binds a new local list and leaves the title
    /// unchanged.
    /// </summary>
    public async void ShowLog(IBtn btn, int type)
    {
        Navigation.Push<UiDetailsCoin>();
        var vm = VmCenter.GetVm<VmDetailsCoin>();
        vm.type = type;
        var list = new List<ItemLogCoin>();
        string url = "profit/get_coinlog";
        switch (type)
        {
            case 0:
                url = "profit/get_coinlog";
                list = DataMng.Instance.ListLogCoin;
                vm.TxtTitle.Value = "牛币";
                break;
            case 1:
                url = "profit/get_powerlog";
                list = DataMng.Instance.ListLogRate;
                vm.TxtTitle.Value = "牛气值";
                break;
            case 2:
                url = "profit/get_foragelog";
                list = DataMng.Instance.ListLogGrass;
                vm.TxtTitle.Value = "草料";
                break;
        }

        // Always reloads from page 1, which replaces the cached DataMng list.
        vm.page = 1;
        string reqParams = string.Format("page={0}&pagesize={1}&pnum={2}", vm.page, vm.size, 0);

        var rData = await WebUtil.Instance.RequestPost<InfoLogCoin>(url, reqParams);
        if (rData.success)
        {
            vm.MaxPage = rData.data.allpage;
            // The cached list is cleared and refilled in place, so DataMng keeps the same list
            // object. On failure the previous cached contents are shown.
            list.Clear();
            list.AddRange(rData.data.list);
        }

        vm.mList.SetListItem<ItemLogCoin, VmItemDetailsCoin>(list);
        // Resetting Move2End keeps a fresh first page from scrolling to the bottom.
        vm.mList.Move2End.Value = false;
        if (btn.IsNotNull()) btn.SetEnable(true);
    }

    public async void ShowLogSpeed(IBtn btn)
    {
        Navigation.Push<UiDetailsSpeed>();
        var vm = VmCenter.GetVm<VmDetailsSpeed>();
        // After paging past page 1 the cached list is shown with no request.
        if (vm.page > 1)
        {
            vm.mList.SetListItem<ItemLogSpeed, VmItemDetailsSpeed>(DataMng.Instance.ListLogSpeed);
            vm.mList.Move2End.Value = false;
            btn.SetEnable(true);
            return;
        }
        // Unlike ShowLog, this replaces DataMng.ListLogSpeed with the response list object instead
        // of refilling the old one.
        vm.page = 1;
        string reqParams = string.Format("page={0}&pagesize={1}", vm.page, vm.size);

        var rData = await WebUtil.Instance.RequestPost<InfoLogSpeed>("profit/get_powerlog", reqParams);
        btn.SetEnable(true);
        if (rData.success)
        {
            vm.MaxPage = rData.data.allpage;
            DataMng.Instance.ListLogSpeed = rData.data.list;
            vm.mList.SetListItem<ItemLogSpeed, VmItemDetailsSpeed>(rData.data.list);
            vm.mList.Move2End.Value = false;
        }
    }

    public async void ShowMyWallet(IBtn btn)
    {
        Navigation.Push<UiWallet>();
        var rData = await WebUtil.Instance.RequestPost<InfoGetMyMoney>("money/get_my_money", "");
        if (btn != null) btn.SetEnable(true);
        if (rData.success)
        {
            VmCenter.GetVm<VmWallet>().UpdateVm(rData);
        }
    }
    /// <summary>
    /// 打开邀请头像背景
    /// </summary>
    /// <param name="btn"></param>
    public async void ShowInviteFriend(IBtn btn = null)
    {
        // The background list is requested only while the cached response's code is 0. When no
        // request is made, the panel keeps whatever its singleton view model already holds.
        Navigation.Push<UiInvitePic>();
        if (DataMng.Instance.mInfoSelectBackground.code == 0)
        {
            var rData = await WebUtil.Instance.RequestPost<InfoSelectBackground>("useraddons/background", "");
            if (rData.success)
            {
                DataMng.Instance.mInfoSelectBackground = rData;
                VmCenter.GetVm<VmInvitePic>().UpdateVm(DataMng.Instance.mInfoSelectBackground);
            }
        }
        if (btn != null) btn.SetEnable(true);
    }

    public void ShowInviteMan()
    {
        // Shows the inviter panel when an inviter nickname is present, otherwise the invite-code
        // entry panel.
        if (ModelUser.Instance.InviteInfo.user_nickname.IsNotNullAndEmpty())
            UIKit.OpenPanel<UiInviteMan>();
        else
            UIKit.OpenPanel<UiInviteCode>();

    }

    /// <summary>
    /// type 1 or 2 selects a cached friend list; any other type works on a new, uncached
    /// InfoFriendList. step 0 resets to page 1 and clears and flags both caches. step 1 shows the
    /// cache unless it is flagged. step 2 or higher requests vm.page and appends, for paging.
    /// </summary>
    public async void ShowFriends(int type, int step = 1)
    {
        Debug.LogError("=====>  " + step);
        var vm = VmCenter.GetVm<VmFriends>();
        vm.type = type;
        InfoFriendList MyInfo = new InfoFriendList();
        switch (type)
        {
            case 1: MyInfo = DataMng.Instance.mInfoFriendsListOne; break;
            case 2: MyInfo = DataMng.Instance.mInfoFriendsListTwo; break;
        }

        switch (step)
        {
            case 0:
                vm.page = 1;
                DataMng.Instance.mInfoFriendsListOne.NeedUpdate = true;
                DataMng.Instance.mInfoFriendsListOne.data.list_friends.Clear();
                DataMng.Instance.mInfoFriendsListTwo.NeedUpdate = true;
                DataMng.Instance.mInfoFriendsListTwo.data.list_friends.Clear();
                break;
            case 1:
                if (!MyInfo.NeedUpdate)
                {
                    vm.GoNoData.Value = MyInfo.data.list_friends.Count <= 0;
                    vm.mList.SetListItem<ItemFriend, VmItemFriendList>(MyInfo.data.list_friends);
                    vm.mList.Move2End.Value = false;
                    return;
                }
                // Unlike ShowTributeFriend, a flagged cache at step 1 is requested with whatever
                // vm.page currently holds rather than page 1.
                break;
        }
        var url = string.Format("invite_level={0}&page={1}&size={2}", type, vm.page, vm.size);
        var rData = await WebUtil.Instance.RequestPost<InfoFriendList>("useraddons/friends", url);
        if (rData.success)
        {
            vm.GoNoData.Value = rData.data.list_friends.Count <= 0;
            vm.MaxPage = rData.data.total_page;
            MyInfo.NeedUpdate = false;
            // Pages are appended, so after loading pages 1 and 2 the list holds both, and the
            // whole list is rebound.
            MyInfo.data.list_friends.AddRange(rData.data.list_friends);
        }
        vm.mList.SetListItem<ItemFriend, VmItemFriendList>(MyInfo.data.list_friends);
        // Later pages leave Move2End alone, so the view is not told to stop following the end.
        if (step < 2)
            vm.mList.Move2End.Value = false;
    }

    /// <summary>
    /// Same step scheme as ShowFriends, over the tribute caches. Here a flagged cache at step 1
    /// restarts from page 1, and the list is rebound only when the request succeeds.
    /// </summary>
    public async static void ShowTributeFriend(int type, int step = 1)
    {
        var vm = VmCenter.GetVm<VmTribute>();
        vm.type = type;
        InfoTributeIndex MyInfo = null;
        switch (type)
        {
            case 1: MyInfo = DataMng.Instance.mInfoTributeIndexOne; break;
            case 2: MyInfo = DataMng.Instance.mInfoTributeIndexTwo; break;
        }

        switch (step)
        {
            case 0:
                vm.page = 1;
                DataMng.Instance.mInfoTributeIndexOne.NeedUpdate = true;
                DataMng.Instance.mInfoTributeIndexOne.data.list_friends.Clear();
                DataMng.Instance.mInfoTributeIndexTwo.NeedUpdate = true;
                DataMng.Instance.mInfoTributeIndexTwo.data.list_friends.Clear();
                break;
            case 1:
                if (!MyInfo.NeedUpdate)
                {
                    vm.GoNoData.Value = MyInfo.data.list_friends.Count <= 0;
                    vm.mListTribute.SetListItem<ItemTributeFriend, VmItemFriendTribute>(MyInfo.data.list_friends);
                    vm.mListTribute.Move2End.Value = false;
                    return;
                }
                vm.page = 1;
                break;
        }
        var url = string.Format("invite_level={0}&page={1}&size={2}", type, vm.page, vm.size);
        var rData = await WebUtil.Instance.RequestPost<InfoTributeIndex>("tribute/friends", url);
        if (rData.success)
        {
            MyInfo.NeedUpdate = false;
            vm.GoNoData.Value = rData.data.list_friends.Count <= 0;
            vm.MaxPage = rData.data.total_page;
            MyInfo.data.list_friends.AddRange(rData.data.list_friends);
            vm.mListTribute.SetListItem<ItemTributeFriend, VmItemFriendTribute>(MyInfo.data.list_friends);
            if (step < 2)
                vm.mListTribute.Move2End.Value = false;
        }
    }

    public static async void ShowIndexTribute(IBtn btn)
    {
        Navigation.Push<UiTribute>();
        var vm = VmCenter.GetVm<VmTribute>();
        if (vm.TogOne.Interactable.Value)
        {
            // Each step-0 call clears both tribute caches and sets vm.type and vm.page. These
            // calls are not awaited, so whichever response arrives last decides what mListTribute
            // shows.
            ShowTributeFriend(vm.TogOne.Index, 0);
        }
        if (vm.TogTwo.Interactable.Value)
        {
            ShowTributeFriend(vm.TogTwo.Index, 0);
        }
        // The tribute index is requested only after StartTribute completes.
        await DataMng.Instance.StartTribute();
        var rData = await WebUtil.Instance.RequestPost<InfoTributeIndex>("tribute/index", "");
        btn.SetEnable(true);
        if (rData.success)
        {
            DataMng.Instance.CurrentCapacity = rData.data.current_capacity;
            DataMng.Instance.CurrentCost = rData.data.upgrade_cost;
            // The upgrade button is shown only while user_level differs from upgrade_level.
            vm.GoBtnUpgrade.Value = rData.data.user_level != rData.data.upgrade_level;
            // Builds the active-cow note from the active_power threshold in the init parameters.
            vm.TxtTips.Value = string.Format("说明：当牛的体力＞{0}", DataMng.Instance.mInfoInitParams.data.active_power) + string.Format("%即为活跃牛，当牛的体力＜{0}%即为失效", DataMng.Instance.mInfoInitParams.data.active_power);
        }
    }

    /// <summary>
    /// No panel is opened here: once AsyncRank finishes, the cached DataMng.mInfoRank is bound to
    /// the rank view model.
    /// </summary>
    public async void ShowRank(int type)
    {
        await WebCenter.AsyncRank();
        var vm = VmCenter.GetVm<VmRank>();
        vm.type = type;
        vm.UpdateVm(DataMng.Instance.mInfoRank);
    }

    /// <summary>
    /// Returns a Task rather than void, so callers can await the main data loading. The background
    /// panel opens before the request, so it shows even if the request fails.
    /// </summary>
    public async System.Threading.Tasks.Task ShowMain()
    {
        UIKit.OpenPanel<UiGameMain>(UILevel.Bg);
        var rData = await WebUtil.Instance.RequestPost<InfoHomeIndex>("index/index", "");
        if (rData.success)
        {
            ModelUser.Instance.UserId = rData.user.id;
            DataMng.Instance.Coin = rData.data.my_coin;
            DataMng.Instance.Milk = rData.data.dairy.update_milk;
            DataMng.Instance.Grass = rData.data.forage;
            DataMng.Instance.MyItemDairy = rData.data.dairy;
            VmCenter.GetVm<VmGameMain>().UpdateVm(rData.data.dairy);
        }
    }

    public void ShowGetGrass(IBtn btn)
    {
        UIKit.OpenPanel<UiTask>();
        WebCenter.ReqGrasslandTask(btn, 1);
    }

    public async void ShowLuckBox(IBtn btn)
    {
        // The request parameters are fixed values.
        string reqParams = string.Format("watch_ads={0}&ads_id={1}&source={2}", 1, "0", 0);

        var rData = await WebUtil.Instance.RequestPost<InfoLuckBox>("gift/get_result", reqParams);
        btn.SetEnable(true);
        if (rData.success)
        {
            // The result dialog opens only on success, but the button is re-enabled either way.
            BlackBg.Push<UiDlgLuckBox>();
            VmCenter.GetVm<VmDlgLuckBox>().UpdateVm(rData);
        }
    }

    public void ShowYiLanVideo(int type, int taskId)
    {
    }
}

/// <summary>
/// Base type for item view models held in a VmList. mItem is the bound data, and IsEnable tells
/// whether a pooled slot is in use. GetItem returns null when the item is not of type T.
/// </summary>
public class VmBase : ViewModelBase
{
    public ItemBase mItem;
    public virtual void UpdataAllVm()
    {

    }
    public virtual void SetItem(ItemBase item)
    {
        mItem = item;
    }

    public T GetItem<T>() where T : ItemBase
    {
        return mItem as T;
    }

    public bool IsEnable = true;
}

public class VmBool : ViewModelBase
{
    public VmBool() { }
    public VmBool(bool active)
    {
        Value = active;
    }

    bool mValue;
    public bool Value
    {
        get { return mValue; }
        // Raises a change on every assignment, even when the value is unchanged. Update re-raises
        // without changing the value.
        set
        {
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }

    public void Update()
    {
        RaisePropertyChanged("Value");
    }
}

public class VmActive : ViewModelBase
{
    public string panel;
    bool IsOpenUi;
    bool mValue;
    public bool Value
    {
        get { return mValue; }
        // The first time it is set to true, it opens the panel named by panel and raises no
        // change. IsOpenUi is never cleared, so every later set, and any set of false, only raises
        // a change.
        set
        {
            mValue = value;
            if (!IsOpenUi && value)
            {
                IsOpenUi = true;
                UIKit.OpenPanel(panel);
            }
            else RaisePropertyChanged("Value");
        }
    }
}

public class VmFloat : ViewModelBase
{
    float mValue;
    public float Value
    {
        get { return mValue; }
        set
        {
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }
}

public class VmDouble : ViewModelBase
{
    double mValue;
    public double Value
    {
        get { return mValue; }
        set
        {
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }
}

public class VmString : ViewModelBase
{
    public VmString() { }
    public VmString(string txt)
    {
        Value = txt;
    }

    string mValue;
    public string Value
    {
        get { return mValue; }
        set
        {
            // Assigns through Set, unlike the number and bool wrappers; Update forces a
            // notification without changing the value.
            Set(ref mValue, value);
        }
    }

    public void Update()
    {
        RaisePropertyChanged("Value");
    }
}

public class VmList : ViewModelBase
{
    List<VmBase> mValue = new List<VmBase>();
    public List<VmBase> Value
    {
        get { return mValue; }
        set
        {
            Set(ref mValue, value);
        }
    }

    public VmBool Refesh = new VmBool();
    public VmBool Move2End = new VmBool();
    public VmBool Move2Top = new VmBool();

    /// <summary>
    /// Reuses existing slot view models and creates a new V only when list is longer than the pool.
    /// Surplus slots are marked disabled, not removed. For example, with 5 slots and 3 items, slots
    /// 0–2 are rebound, 3–4 get IsEnable false, and the count stays 5. Refesh is then set to true.
    /// </summary>
    public void SetListItem<T, V>(List<T> list) where T : ItemBase where V : VmBase, new()
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (i >= mValue.Count)
            {
                VmBase vm = new V();
                mValue.Add(vm);
            }
            mValue[i].IsEnable = true;
            mValue[i].SetItem(list[i]);
        }
        for (int i = list.Count; i < Value.Count; i++)
        {
            Value[i].IsEnable = false;
        }
        RaisePropertyChanged("Value");
        Refesh.Value = true;
    }
}

public class VmInt : ViewModelBase
{
    int mValue;
    public int Value
    {
        get { return mValue; }
        set
        {
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }
}
public class VmLong : ViewModelBase
{
    long mValue;
    public long Value
    {
        get { return mValue; }
        set
        {
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }
}

public class VmBtn : ViewModelBase, IBtn
{
    public VmBool Interactable = new VmBool() { Value = true };
    public Action DelOnBtn;

    /// <summary>
    /// The button disables itself before running its delegate, so it stays disabled until some
    /// handler calls SetEnable(true).
    /// </summary>
    public void OnBtn()
    {
        Interactable.Value = false;
        DelOnBtn();
    }

    public void SetEnable(bool b = true)
    {
        Interactable.Value = b;
    }
}

public class VmTog : ViewModelBase
{
    /// <summary>
    /// Starts non-interactable, because a new VmBool holds false.
    /// </summary>
    public VmBool Interactable = new VmBool();

    int mIndex;
    public int Index { get { return mIndex; } }
    public bool IsAwake = true;
    public Action<bool> DelOnTog;
    public Action<int> DelOnTogIndex;


    public VmTog(int index)
    {
        mIndex = index;
    }

    public void OnTog(bool isOn)
    {
        DelOnTog(isOn);
    }

    /// <summary>
    /// Reports the fixed index given at construction, and only when the toggle turns on.
    /// </summary>
    public void OnTogIndex(bool isOn)
    {
        if (isOn) DelOnTogIndex(mIndex);
    }


}
public class VmVec3 : ViewModelBase
{
    Vector3 mValue = Vector3.zero;
    public Vector3 Value
    {
        get { return mValue; }
        set
        {
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }
}
public class VmColor : ViewModelBase
{
    Color mValue;
    public Color Value
    {
        get { return mValue; }
        set
        {
            mValue = value;
            RaisePropertyChanged("Value");
        }
    }
}

public class VmCenter : QFramework.Singleton<VmCenter>
{
    /// <summary>
    /// One view model per type, keyed by the type's name and shared through static state. Clean
    /// drops them all, so the next GetVm for each type creates a fresh instance.
    /// </summary>
    static Dictionary<string, VmBase> mDicVm = new Dictionary<string, VmBase>();
    public static T GetVm<T>() where T : VmBase, new()
    {
        string key = typeof(T).ToString();
        if (mDicVm.ContainsKey(key))
        {
            return mDicVm[key] as T;
        }
        T vm = new T();
        mDicVm.Add(key, vm);
        return mDicVm[key] as T;
    }

    public static void Clean()
    {
        mDicVm.Clear();
    }

}

public class VmData
{

}
