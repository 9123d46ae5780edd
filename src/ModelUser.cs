/*
 * Keeps the signed-in player's farm state in one MonoBehaviour singleton and pushes it into view
 * models fetched through VmCenter. Several setters do more than store: Grass and Energy rewrite
 * their labels, while SpeedCoin, EndTimeDoubleSpeedMilk, TimeEndOnBonus and TimeOnMilkEnd start
 * one-second UniRx timers that add coin or milk, burn energy or count down text. UpdateVm and
 * UpdateUserInfo load server replies into these members. Each Async method posts a request through
 * WebUtil, usually re-enables the button that triggered it once the reply arrives, and on success
 * updates DataMng, this model and the matching view model. All of them except AsyncNewNotice are
 * async void, so callers cannot await them.
 */
using System;
using System.Threading.Tasks;
using UniRx;
using QFramework;
using QFramework.Example;
using UnityEngine;

public class ModelUser : MonoSingleton<ModelUser>
{
    //服务器下发的 分红时间（现取默认 24小时）
    public SocialContactData SocialInfo = new SocialContactData();

    string mUserName;
    string mUserId;
    string mH5TaskUrl;

    private long mCoin = -1;
    long mCoinProduct;
    long mSpeedCoin;
    /// <summary>
    /// Seconds left on double milk speed; the countdown timer decrements it once per tick, and the
    /// milk timer doubles output while it is above 0.
    /// </summary>
    long mEndTimeDoubleSpeedMilk = -1;
    /// <summary>
    /// Seconds left until bonus settlement, counted down by the timer held in mDpCountdownBonus.
    /// </summary>
    long mTimeEndOnBonus;
    /// <summary>
    /// Each handle holds one running one-second subscription, and a null handle is what lets the
    /// matching setter start a new timer, so the countdown timers set their handle back to null
    /// when they stop.
    /// </summary>
    IDisposable mDisposableChangeCoin;
    IDisposable mDisposableDoubleTime;
    IDisposable mDisposableProductMilk;
    IDisposable mDpCountdownBonus;

    private long mMilk = -1;
    long mSpeedMilk;
    long mTimeOnMilkEnd;

    /// <summary>
    /// Starts at -1, like mEnergy, so the first assignment, even of 0, passes the setter's equality
    /// check and refreshes the label.
    /// </summary>
    int mGrass = -1;

    float mEnergy = -1;
    int mSpeedPower;

    long mMoney = -1;

    private ModelUser()
    {
    }

    public InviteInfo InviteInfo { get; set; }
    public string UserMoney { get; set; }
    public string InviteCode { get; set; }
    public string UserRealname { get; set; }
    public string UserHeadImg { get; set; }
    public string MyShareLink { get; set; }

    public string UserName
    {
        get => mUserName;
        set => mUserName = value;
    }

    public string UserId
    {
        get => mUserId;
        set => mUserId = value;
    }

    public string H5TaskUrl
    {
        get => mH5TaskUrl;
        set => mH5TaskUrl = value;
    }

    /// <summary>
    /// Coin produced but not yet collected: grows by mSpeedCoin each second and is reset to 0 by
    /// CollectCoin after a successful collect.
    /// </summary>
    public long CoinProduct
    {
        get => mCoinProduct;
        set
        {
            if (mCoinProduct == value)
                return;
            mCoinProduct = value;
        }
    }

    /// <summary>
    /// Only the first assignment starts the timer; later ones just change the rate, because each
    /// tick reads the mSpeedCoin field rather than a copy taken at subscription.
    /// </summary>
    public long SpeedCoin { 
        get => mSpeedCoin; 
        set { 
            mSpeedCoin = value;
            if (mDisposableChangeCoin.IsNull())
            {
                // 每间隔1秒发送一次
                mDisposableChangeCoin = Observable.Interval(TimeSpan.FromSeconds(1))
                    .Subscribe(_ =>
                    {
                        CoinProduct += mSpeedCoin;
                    });
            }
        }
    }

    /// <summary>
    /// A positive value starts a per-second countdown unless one is running, in which case the
    /// running timer continues from the new value. Each tick writes the remaining time to
    /// VmGameMain.TimeDoubleSpeed, with a null from GetSpanTime shown as empty text, then
    /// decrements. Setting 3 gives ticks showing 3, 2, 1 and 0, and the fourth tick disposes the
    /// timer and clears its handle. Zero or less only writes the text once.
    /// </summary>
    public long EndTimeDoubleSpeedMilk
    {
        get => mEndTimeDoubleSpeedMilk;
        set
        {
            mEndTimeDoubleSpeedMilk = value;
            if (value > 0)
            {
                if (mDisposableDoubleTime.IsNull())
                {
                    mDisposableDoubleTime = Observable.Interval(TimeSpan.FromSeconds(1))
                        .Subscribe(_ =>
                        {
                            VmCenter.GetVm<VmGameMain>().TimeDoubleSpeed.Value = CLMath.GetSpanTime(mEndTimeDoubleSpeedMilk) ?? "";

                            if (mEndTimeDoubleSpeedMilk <= 0)
                            {
                                mDisposableDoubleTime.Dispose();
                                mDisposableDoubleTime = null;
                            }
                            else
                            {
                                mEndTimeDoubleSpeedMilk--;
                            }
                        });
                }
            }
            else
            {
                VmCenter.GetVm<VmGameMain>().TimeDoubleSpeed.Value = CLMath.GetSpanTime(mEndTimeDoubleSpeedMilk) ?? "";
            }
        }
    }

    /// <summary>
    /// Same countdown pattern as EndTimeDoubleSpeedMilk, feeding VmBonus.TxtCountDown, except that
    /// the text is also written once before the timer starts, so the label is filled during the
    /// first second. Zero or less writes the fixed full-day label instead.
    /// </summary>
    public long TimeEndOnBonus
    {
        get => mTimeEndOnBonus;
        set
        {
            mTimeEndOnBonus = value;
            VmBonus bonus = VmCenter.GetVm<VmBonus>();
            if (mTimeEndOnBonus > 0)
            {
                if (mDpCountdownBonus.IsNull())
                {
                    bonus.TxtCountDown.Value = CLMath.GetSpanTime(mTimeEndOnBonus);
                    mDpCountdownBonus = Observable.Interval(TimeSpan.FromSeconds(1))
                        .Subscribe(_ =>
                        {
                            bonus.TxtCountDown.Value = CLMath.GetSpanTime(mTimeEndOnBonus);
                            if (mTimeEndOnBonus <= 0)
                            {
                                mDpCountdownBonus.Dispose();
                                mDpCountdownBonus = null;
                            }
                            else
                            {
                                mTimeEndOnBonus--;
                            }
                        });
                }
            }
            else
            {
                bonus.TxtCountDown.Value = ("分红结算倒计时：24:00:00");
            }
        }
    }

    /// <summary>
    /// Only stores the value; unlike Grass and Energy, it refreshes no label.
    /// </summary>
    public long Milk
    {
        get => mMilk;
        set
        {
            if (mMilk == value)
                return;
            mMilk = value;
        }
    }

    public long SpeedMilk
    {
        get => mSpeedMilk;
        set
        {
            mSpeedMilk = value;
        }
    }

    /// <summary>
    /// Starts milk production when no production timer exists and CLMath.IsCountDown accepts the
    /// new value. Each second it adds SpeedMilk to Milk, twice that while EndTimeDoubleSpeedMilk is
    /// above 0, and lowers Energy by 1/SpeedPower. The tick never reads mTimeOnMilkEnd; only Energy
    /// reaching 0 or below stops it. With SpeedPower 4 and Energy 1, each tick takes 0.25, and the
    /// fourth tick disposes the timer.
    /// </summary>
    public long TimeOnMilkEnd
    {
        get => mTimeOnMilkEnd;
        set
        {
            mTimeOnMilkEnd = value;
            if (mDisposableProductMilk.IsNull())
            {
                if (CLMath.IsCountDown(mTimeOnMilkEnd))
                {
                    mDisposableProductMilk = Observable.Interval(TimeSpan.FromSeconds(1))
                        .Subscribe(_ =>
                        {
                            if (EndTimeDoubleSpeedMilk > 0)
                                Milk += 2 * SpeedMilk;
                            else
                                Milk += SpeedMilk;

                            Energy -= 1.0f / SpeedPower;

                            if (Energy <= 0)
                            {
                                mDisposableProductMilk.Dispose();
                                mDisposableProductMilk = null;
                            }

                        });
                }
            }
        }
    }

    public int Grass { 
        get => mGrass; 
        set { 
            if (mGrass == value)
                return;
            mGrass = value;
            // The label is rebuilt from the new count, so a value of 5 reads 青草:5.
            VmCenter.GetVm<VmGameMain>().Grass.Value = string.Format("青草:{0}", mGrass);
        } 
    }

    public float Energy
    {
        get => mEnergy;
        set
        {
            if (mEnergy == value)
                return;
            mEnergy = value;
            // Float formatting applies, so fractional energy left by the milk timer, such as 0.75,
            // reads 体力:0.75.
            VmCenter.GetVm<VmGameMain>().Energy.Value = string.Format("体力:{0}", mEnergy);
        }
    }

    public int SpeedPower
    {
        get => mSpeedPower;
        set
        {
            mSpeedPower = value;
        }
    }

    /// <summary>
    /// Backed by a long but read back through an int cast; the setter skips equal values.
    /// </summary>
    public int Money
    {
        get => (int)mMoney;
        set
        {
            if (mMoney == value)
                return;
            mMoney = value;
        }
    }

    private void Update()
    {

    }

    private void OnEnable()
    {

    }

    /// <summary>
    /// Coin and milk totals go to DataMng, and the rest go through this class's setters, so this
    /// call also starts the coin, double-speed and milk timers as their conditions allow. SpeedCoin
    /// and SpeedMilk both take dairy.product_speed. SpeedPower is set after TimeOnMilkEnd, but the
    /// milk timer reads it only on ticks, and the first tick comes a second after the timer starts.
    /// </summary>
    public void UpdateVm(DataHomeIndex data)
    {
        DataMng.Instance.Coin = data.my_coin;
        DataMng.Instance.Milk = data.dairy.update_milk;
        CoinProduct = data.product_coin;
        SpeedCoin = data.dairy.product_speed;
        SpeedMilk = data.dairy.product_speed;
        Grass = data.forage;
        Energy = data.dairy.power;
        EndTimeDoubleSpeedMilk = data.dairy.double_sec;
        TimeOnMilkEnd = data.dairy.end_time;
        SpeedPower = data.dairy.power_consume_speed;
    }

    /// <summary>
    /// Copies the user-info reply into this model, and AsyncMyInfo reads the results back to fill
    /// VmMine; info.data must be non-null.
    /// </summary>
    public void UpdateUserInfo(InfoUser info)
    {
        UserId = info.data.user_id;
        UserName = info.data.user_nickname;
        UserMoney = info.data.user_money.ToString();
        SocialInfo.wx_account = info.data.wx_account;
        SocialInfo.qq_account = info.data.qq_account;
        SocialInfo.is_visible = info.data.is_visible;
        this.InviteInfo = info.data.invite_info;
        InviteCode = info.data.invite_code;
        UserHeadImg = info.data.head_img;
    }
	
	/// <summary>
	/// With nothing to collect, it re-enables the collect button and returns without a request.
	/// Otherwise the button is re-enabled once the reply arrives, whatever its code, and only code
	/// 1 moves the new total into DataMng and zeroes CoinProduct.
	/// </summary>
	public async void CollectCoin()
    {
        if (CoinProduct<=0)
        {
            VmCenter.GetVm<VmTops>().BtnGetCoin.SetEnable(true);
            return;
        }
        InfoHomeIndex info = await Singleton<WebUtil>.Instance.RequestPost<InfoHomeIndex>("index/receiver_coin", "");
        VmCenter.GetVm<VmTops>().BtnGetCoin.SetEnable(true);
        if (info.code == 1)
        {
            DataMng.Instance.Coin = info.data.my_coin;
            CoinProduct = 0;
        }
    }

    /// <summary>
    /// On code 1, it stores the new coin total and passes dairy.double_sec to
    /// EndTimeDoubleSpeedMilk, which starts the countdown or lets a running one continue from the
    /// new value.
    /// </summary>
    public async void AddDoubleTime(VmBtn btn) {
        InfoHomeIndex info = await Singleton<WebUtil>.Instance.RequestPost<InfoHomeIndex>("index/add_double_production_time", "");
        btn.SetEnable(true);
        if (info.code == 1)
        {
            DataMng.Instance.Coin = info.data.my_coin;
            EndTimeDoubleSpeedMilk = info.data.dairy.double_sec;
        }
    }

    /// <summary>
    /// Applies locally held user data; going through the Grass and Energy setters also refreshes
    /// their labels.
    /// </summary>
    public void UseUserData(DataUser user)
    {
        DataMng.Instance.Coin = user.Coin;
        Milk = user.Milk;
        Grass = user.Glass;
        Energy = user.Energy;
    }

    /// <summary>
    /// Shows the sell panel first, then refreshes the cached bucket data only when it is flagged
    /// stale. If that request fails, or no refresh is needed, the list is filled from the data
    /// already held in DataMng.mInfoBucket.
    /// </summary>
    public async void AsyncSellInfo(IBtn btn)
    {
        BlackBg.Push<UiSell>(null);
        var info = DataMng.Instance.mInfoBucket;
        if (info.NeedUpdate)
        {
            InfoBucket inforesult = await Singleton<WebUtil>.Instance.RequestPost<InfoBucket>("bucket/index", "");
            if (inforesult.success)
            {
                info.data = inforesult.data;
            }
        }
        btn.SetEnable(true);
        VmCenter.GetVm<VmSell>().mListBucket.SetListItem<ItemBucket, VmItemBottle>(info.data.list);
        DataMng.Instance.Milk = info.data.milk;
    }

    public async void AsyncSellOne(VmSellOne vm)
    {
        // Form-encoded body, so bucket 7 with 2 units gives bucket_id=7&num=2.
        string body = string.Format("bucket_id={0}&num={1}", vm.ID, vm.NumSell);
        InfoBucketBuy info = await Singleton<WebUtil>.Instance.RequestPost<InfoBucketBuy>("bucket/sell", body);
        vm.BtnSell.SetEnable(true);
        if (info.success)
        {
            // Milk is reduced by the amount the server reports, not recomputed from NumSell.
            DataMng.Instance.Milk -= info.data.sub_milk;
            vm.TxtNumCur.Value = info.data.bucket.num + "";

            BlackBg.PushOnly<UiDlgSellOK>(null); 
            // Earnings are computed locally, so sell_price 3 with NumSell 2 shows 获得6元.
            VmCenter.GetVm<VmUiDlgSellOK>().TxtContent.Value = string.Format("获得{0}元", info.data.bucket.sell_price * vm.NumSell);
        }
    }

    /// <summary>
    /// On success it stores the new coin total and closes the dialog through its close button's
    /// handler, so closing runs the same code as a tap on that button.
    /// </summary>
    public async void AsyncBuyOne(VmUiDlgBuyBucket vm)
    {
        ItemBucket item = vm.mItemBucket;
        string body = string.Format("bucket_id={0}&num={1}", item.bucket_id, vm.BuyNum);
        InfoBucketBuy info = await Singleton<WebUtil>.Instance.RequestPost<InfoBucketBuy>("bucket/buy", body);
        vm.BtnOK.SetEnable(true);
        if (info.success)
        {
            DataMng.Instance.Coin = info.data.my_coin;
            vm.BtnClose.OnBtn();
        }
    }

    /// <summary>
    /// Nothing changes unless the reply succeeds. A state of 1 with a 0 percent is treated as state
    /// 2, so the middle block is hidden and the left and right blocks are shown.
    /// </summary>
    public async void AsyncBonus(VmBtn btn)
    {
        InfoBonus infoBonus = await Singleton<WebUtil>.Instance.RequestPost<InfoBonus>("useraddons/bonus", "");
        btn.SetEnable(true);
        if (infoBonus.success)
        {
            VmBonus vm = VmCenter.GetVm<VmBonus>();

            vm.TxtBonusToday.Value = string.Format("今日最高分红：<size=75>{0}</size><size=38>元</size>", infoBonus.data.today_award);
            vm.TxtTodayRate.Value = (infoBonus.data.do_bonus.bonus_percent + "%");
            
            // 结算完，确保在当天结算显示上都像是如期完成
            if (1 == infoBonus.data.is_begin && infoBonus.data.do_bonus.bonus_percent == 0)
                infoBonus.data.is_begin = 2;
            
            // 0 进行中   1  等待结算   2  已结算
            vm.GoMiddle.Value = (1 == infoBonus.data.is_begin);
            vm.GoLeftARight.Value = (1 != infoBonus.data.is_begin);

            // State 0 sets CDBonusStart to bonus_start_time minus CLMath.GetUnixTime(), so 1000
            // and 400 give 600; states 1 and 2 reset it to 0. Any other value leaves CDBonusStart
            // and the status labels as they were.
            switch (infoBonus.data.is_begin)
            {
                case 0:
                {
                    vm.TxtLabMyBonus.Value = "我的分红额（待结算）";
                    DataMng.Instance.CDBonusStart = infoBonus.data.do_bonus.bonus_start_time - CLMath.GetUnixTime();
                    break;
                }
                case 1:
                {
                    DataMng.Instance.CDBonusStart = 0;
                    
                    vm.TxtTipsEnd.Value = "分红正在进行中，预计" +
                                          CLMath.LongDateTimeToDateTimeString(infoBonus.data.do_bonus.bonus_end_time, "HH:mm") + "点之前完成";
                    vm.TxtTipsRate.Value = "此次分红比例为:" + $"{infoBonus.data.do_bonus.bonus_percent}%" + "(已在" +
                                           CLMath.LongDateTimeToDateTimeString(infoBonus.data.do_bonus.bonus_start_time, "HH:mm") + "锁定）";
                    break;
                }
                case 2:
                {
                    DataMng.Instance.CDBonusStart = 0;
                    vm.TxtLabMyBonus.Value = ("我的分红额（已结算）");
                    vm.TxtBonusMine.Value = (infoBonus.data.get_award + "元");
                    break;
                }
            }

            // The level and invite-progress fields are filled for every state.
            vm.TxtLvCur.Value = (infoBonus.data.my_bonus.bonus_level + "");
            vm.TxtLvNext.Value = (infoBonus.data.my_bonus.bonus_level_next + "");

            vm.TxtBonusLvCur.Value = ("分红比例\n" + infoBonus.data.my_bonus.bonus_percent + "%");
            vm.TxtBonusLvNext.Value = ("分红比例\n" + infoBonus.data.my_bonus.bonus_percent_next + "%");
            vm.TxtMyMan.Value = string.Format("已邀请活跃人数{0}", infoBonus.data.my_bonus.total);
            vm.TxtLeft.Value = string.Format("距下个等级还需要活跃用户{0}人", infoBonus.data.my_bonus.need_invite);
            vm.mPrecent.Value = infoBonus.data.my_bonus.progress_bar;
        }
    }

    /// <summary>
    /// Opens the popup before the request so it appears at once; the cost text is filled only if
    /// the reply succeeds.
    /// </summary>
    public async void AsyncTributeOpenUpgrade(VmBtn btn)
    {
        UIKit.OpenPanel<UiPopTributeUpgrade>(UILevel.PopUI);
        InfoTributeIndex infoTributeIndex = await Singleton<WebUtil>.Instance.RequestPost<InfoTributeIndex>("tribute/index", "");
        btn.SetEnable(true);
        if (infoTributeIndex.success)
        {
            VmCenter.GetVm<VmPopTributeUpgrade>().TxtInfoCur.Value = string.Format("升级消耗{0}牛币", infoTributeIndex.data.upgrade_cost);
        }
    }

    /// <summary>
    /// The upgrade button stays visible while user_level differs from upgrade_level. StartTribute
    /// is awaited last, so capacity and price refresh after the new level is stored; a failed reply
    /// only shows the server's message.
    /// </summary>
    public async void AsyncTributeUpgrade(VmBtn btn)
    {
        InfoTributeIndex infoTributeIndex = await Singleton<WebUtil>.Instance.RequestPost<InfoTributeIndex>("tribute/upgrade", "");
        btn.SetEnable(true);
        if (infoTributeIndex.success)
        {
            DataMng.Instance.Coin = infoTributeIndex.data.my_coin;
            DataMng.Instance.CurrentCapacity = infoTributeIndex.data.current_capacity;
            VmCenter.GetVm<VmTribute>().GoBtnUpgrade.Value = (infoTributeIndex.data.user_level != infoTributeIndex.data.upgrade_level);
            VmCenter.GetVm<VmPopTributeUpgrade>().TxtInfoCur.Value = string.Format("升级消耗{0}牛币", infoTributeIndex.data.upgrade_cost);

            await DataMng.Instance.StartTribute(); // 更新容量和价格
        }
        else
        {
            Singleton<UiCenter>.Instance.ShowToast(infoTributeIndex.msg);
        }
    }

    /// <summary>
    /// EndTribute runs before the request is sent. On success, Milk takes the server's new total,
    /// while the toast reports add_milk, the amount just gained.
    /// </summary>
    public async void AsyncTributeReceive(VmBtn btn)
    {
        DataMng.Instance.EndTribute();
        InfoCollectTribute infoCollectTribute = await Singleton<WebUtil>.Instance.RequestPost<InfoCollectTribute>("tribute/receive_tribute", "");
        btn.SetEnable(true);
        if (infoCollectTribute.success)
        {
            DataMng.Instance.Milk = infoCollectTribute.data.milk;
            //容器取空
            DataMng.Instance.MyInfoTributeProgress.data.total = 0;

            DataMng.Instance.ResumeTribute(); // 重启进度条

            Singleton<UiCenter>.Instance.ShowToast($"收取贡品{infoCollectTribute.data.add_milk}L牛奶");
        }
        else
        {
            Singleton<UiCenter>.Instance.ShowToast(infoCollectTribute.msg);
        }
    }

    /// <summary>
    /// Sends no request: it pushes the profit page and re-enables the button straight away.
    /// </summary>
    public async void AsyncProfit(VmBtn btn)
    {
        Navigation.Push<UiProfit>();
        btn.SetEnable(true);
    }

    //--------------------------公告ui---------------------------
    public async void AsyncNoticeRead(string noticeid, VmBtn btn=null)
    {
        // Marks one notice as read. The button is optional and is re-enabled only when given, and
        // success is only logged.
        string param = $"notice_id="+noticeid;
        InfoBase InfoBase = await Singleton<WebUtil>.Instance.RequestPost<InfoBase>(
            "systems/read_notice", param);

        if (btn != null)
            btn.SetEnable(true);
        
        if (InfoBase.success)
        {
            Debug.Log(noticeid+"号消息已读");
        }
    }

    /// <summary>
    /// Pushes the message page before fetching; on success it caches the reply in DataMng and fills
    /// the list from it.
    /// </summary>
    public async void AsyncNoticeList(VmBtn btn = null)
    {
        Navigation.Push<UiMsgBox>();
        InfoNoticeList InfoNoticeList = await Singleton<WebUtil>.Instance.RequestPost<InfoNoticeList>(
            "systems/notice", "");
        if (btn != null)
            btn.SetEnable(true);

        if (InfoNoticeList.success)
        {
            DataMng.Instance.mInfoNoticeList = InfoNoticeList;
            VmCenter.GetVm<VmMsgBox>().mList.SetListItem<ItemNotice, VmItemMsg>(DataMng.Instance.mInfoNoticeList.data.list);
        }
    }

    /// <summary>
    /// Returns a Task so the caller can await it. Only list[0] is checked; when it is unread, the
    /// announcement panel opens and callBack is handed to VmAnnounce.UpdateVm instead of being
    /// called here.
    /// </summary>
    public async Task AsyncNewNotice(CallBack callBack)
    {
        InfoNoticeList InfoNoticeList = await Singleton<WebUtil>.Instance.RequestPost<InfoNoticeList>(
            "systems/notice", "");
        if (InfoNoticeList.success)
        {
            DataMng.Instance.mInfoNoticeList = InfoNoticeList;
            // With no notice, or a failed request, the callback runs at once.
            if (InfoNoticeList.data.list.Count > 0)
            {
                //新公告
                if (InfoNoticeList.data.list[0].is_read == 0)
                {
                    UIKit.OpenPanel<UiAnnounce>();
                    VmCenter.GetVm<VmAnnounce>().UpdateVm(InfoNoticeList.data.list[0], callBack);
                }
                else
                {
                    callBack();
                }
            }
            else
            {
                callBack();
            }
        }
        else
        {
            callBack();
        }
    }

    //---------------------帮助中心--------------------------------------------------
    public async void AsyncHelpList(VmBtn btn)
    {
        // Pushes the help page before fetching; on success the reply is cached in DataMng and its
        // data list fills the question list.
        Navigation.Push<UiHelpCenter>();
        HelpCenter infoResult = await Singleton<WebUtil>.Instance.RequestPost<HelpCenter>(
            "systems/help", "");
        btn.SetEnable(true);
        if (infoResult.success)
        {
            DataMng.Instance.mHelpCenter = infoResult;
            VmCenter.GetVm<VmHelpCenter>().mList.SetListItem<HelpItem, VmItemQues>(DataMng.Instance.mHelpCenter.data);
        }
    }

    //------------------------资金三兄弟------------------------------
    public async void AsyncMyMoney(VmBtn btn=null)
    {
        // Pushes the wallet page, then hands the whole reply to VmWallet.UpdateVm on success; btn
        // may be null.
        Navigation.Push<UiWallet>();
        InfoGetMyMoney infoResult = await Singleton<WebUtil>.Instance.RequestPost<InfoGetMyMoney>(
            "money/get_my_money", "");
        if (btn!=null)
            btn.SetEnable(true);
        if (infoResult.success)
        {
            VmCenter.GetVm<VmWallet>().UpdateVm(infoResult);
        }
    }

    public async void AsyncMoneyDetails(VmBtn btn)
    {
        // Same push-then-fetch pattern, filling the money-detail list on success.
        Navigation.Push<UiMoneyDetails>();
        InfoMoneyDetails infoResult = await Singleton<WebUtil>.Instance.RequestPost<InfoMoneyDetails>(
            "money/get_money_detail", "");
        btn.SetEnable(true);
        if (infoResult.success)
        {
            VmCenter.GetVm<VmMoneyDetails>().mList.SetListItem<ItemMoneyDetails, VmItemMoneyDetails>(infoResult.data);
        }
    }

    /// <summary>
    /// Opens the tip panel before the request and reports the outcome inside it either way. Success
    /// here is code == 1, while AsyncApplyWithdraw checks success; on failure the server's msg goes
    /// into the tip.
    /// </summary>
    public async void AsyncWithdraw(VmBtn btn,int moneyId, string realName="")
    {
        UIKit.OpenPanel<UiTip>();
        VmTip vmTip = VmCenter.GetVm<VmTip>();
        string param = $"id={moneyId}&real_name={realName}";
        UserAduit userAduit = await Singleton<WebUtil>.Instance.RequestPost<UserAduit>(
            "pay/pay_user_wx_account", param);

        btn.SetEnable(true);
        if (userAduit.code == 1)
        {
            vmTip.UpdateTip("提现成功", "请到微信零钱查看", "", true, false);
        }
        else
        {
            vmTip.UpdateTip("提示", "", userAduit.msg, false, false);
        }
    }

    /// <summary>
    /// Unlike AsyncWithdraw, a failed reply hides the tip panel again and shows the message as a
    /// toast.
    /// </summary>
    public async void AsyncApplyWithdraw(VmBtn btn, int moneyId, string realName = "")
    {
        UIKit.OpenPanel<UiTip>();
        VmTip vmTip = VmCenter.GetVm<VmTip>();
        string param = $"id={moneyId}&real_name={realName}";
        UserAduit userAduit = await Singleton<WebUtil>.Instance.RequestPost<UserAduit>(
            "pay/pay_user_aduit", param);

        btn.SetEnable(true);
        if (userAduit.success)
        {
            vmTip.UpdateTip("申请成功", "等待审核", "", true, false);
        }
        else
        {
            UIKit.HidePanel<UiTip>();
            Singleton<UiCenter>.Instance.ShowToast(userAduit.msg);
        }
    }

    //----------------我的界面--------------------
    public async void AsyncMyInfo()
    {
        // Skips the request unless the cached user info is flagged stale. The flag is cleared only
        // after a successful reply, so a failure lets the next call try again.
        if (!DataMng.Instance.MyInfoUser.NeedUpdate)
            return;

        InfoUser infoResult = await Singleton<WebUtil>.Instance.RequestPost<InfoUser>("user/get_info", "");
        if (infoResult.success)
        {
            DataMng.Instance.MyInfoUser.NeedUpdate = false;
            ModelUser.Instance.UpdateUserInfo(infoResult);
            VmCenter.GetVm<VmMine>().TxtMineMoney.Value = ModelUser.Instance.UserMoney;
            VmCenter.GetVm<VmMine>().TxtInviteCode.Value = ModelUser.Instance.InviteCode;
            // A null or empty inviter nickname shows as empty text; InviteInfo itself must be
            // present.
            VmCenter.GetVm<VmMine>().TxtInviterName.Value = ModelUser.Instance.InviteInfo.user_nickname.IsNullOrEmpty() ? "" : ModelUser.Instance.InviteInfo.user_nickname;
            VmCenter.GetVm<VmMine>().TxtName.Value = ModelUser.Instance.UserName;
            // The ID label shows InviteCode, not UserId.
            VmCenter.GetVm<VmMine>().TxtID.Value = "ID: " + ModelUser.Instance.InviteCode;
            VmCenter.GetVm<VmMine>().SpriteIcon.Value = ModelUser.Instance.UserHeadImg;

            VmCenter.GetVm<VmMine>().TxtTitle.Value = infoResult.data.explain.title;
            VmCenter.GetVm<VmMine>().TxtDetail.Value = infoResult.data.explain.body;
        }
    }

    /// <summary>
    /// Pops the current page before sending and resends the stored is_visible, so visibility stays
    /// as it was. wx and qq are kept locally only after a successful save.
    /// </summary>
    public async void AsyncSetSocialInfo(VmBtn btn, string wx, string qq)
    {
        Navigation.Pop();
        string param = String.Format("wx_account={0}&qq_account={1}&is_visible={2}", wx, qq, ModelUser.Instance.SocialInfo.is_visible);
        InfoBase isOk = await Singleton<WebUtil>.Instance.RequestPost<InfoBase>(
            "user/social_contact", param);
        btn.SetEnable(true);
        if (isOk.success)
        {
            Singleton<UiCenter>.Instance.ShowToast("保存成功");
            ModelUser.Instance.SocialInfo.wx_account = wx;
            ModelUser.Instance.SocialInfo.qq_account = qq;
        }
    }

    /// <summary>
    /// Sends all three fields but stores only is_visible on success; wx and qq are not written to
    /// SocialInfo here.
    /// </summary>
    public async void AsyncSetSocialMng(string wx, string qq, int visiable = 1)
    {
        string param = String.Format("wx_account={0}&qq_account={1}&is_visible={2}", wx, qq, visiable);
        InfoBase isOk = await Singleton<WebUtil>.Instance.RequestPost<InfoBase>(
            "user/social_contact", param);
        if (isOk.success)
        {
            ModelUser.Instance.SocialInfo.is_visible = visiable;
        }
    }

    /// <summary>
    /// Pushes the invite-picture page, then on success caches the background list in DataMng and
    /// passes it to VmInvitePic.
    /// </summary>
    public async void AsyncSharePic(VmBtn btn=null)
    {
        Navigation.Push<UiInvitePic>();
        InfoSelectBackground infoResult = await Singleton<WebUtil>.Instance.RequestPost<InfoSelectBackground>(
            "useraddons/background", "");
        if (btn != null)
            btn.SetEnable(true);
        if (infoResult.success)
        {
            DataMng.Instance.mInfoSelectBackground = infoResult;
            VmCenter.GetVm<VmInvitePic>().UpdateVm(DataMng.Instance.mInfoSelectBackground);
        }
    }

    /// <summary>
    /// Pushes the same page as AsyncSharePic and requests the link for background id. On success it
    /// only stores share_path in MyShareLink; no view model is updated here.
    /// </summary>
    public async void AsyncShareLink(VmBtn btn,int id)
    {
        Navigation.Push<UiInvitePic>();
        string param = String.Format("bg_id={0}", id);
        InfoShareLink infoResult = await Singleton<WebUtil>.Instance.RequestPost<InfoShareLink>(
            "useraddons/my_share_link", param);
        btn.SetEnable(true);
        if (infoResult.success)
        {
            ModelUser.Instance.MyShareLink = infoResult.data.share_path;
        }
    }
}
