/*
 * Singleton MonoBehaviour holding the client's shared game state: server records, counters and
 * lists, with property setters that push each new value into view models fetched from VmCenter.
 * Several setters and start methods also launch Unity InvokeRepeating timers that advance values
 * locally between server replies: coin product, milk output, the double-speed countdown, coin
 * collection and its progress circle, the bonus cooldown and tribute progress. Most timers keep a
 * TimeSync Unix stamp on their record and add only the seconds elapsed since the previous tick.
 * Each timer reads its record, so the record must be assigned before the timer runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QFramework;
using QFramework.Example;
using Random = System.Random;

public class DataMng : MonoSingleton<DataMng>
{
    private long mMilk;
    private long mMilkTribute;
    private long mCurrentCapacity;
    
    private long mCurrentCost;
    public long CurrentCost;

    private long mCoin;

    private DataCoinProduct mDataCoinProduct;
    /// <summary>
    /// Unity's Invoke APIs look methods up by name, so these constants must match the timer method
    /// names exactly.
    /// </summary>
    private const string NameTimerCoinProduct = "TimerCoinProduct";
    private ItemDairy mItemDairy;
    private const string NameTimerMilkProduct = "TimerMilkProduct";
    private const string NameTimerDoubleTime = "TimerDoubleTime";
    /// <summary>
    /// Coin collection state, loaded by SetCoinProduct and advanced by UpdateCoinTxt and
    /// UpdateCoinCircle.
    /// </summary>
    private long mCoinPass;
    private long mCoinCollect;
    private long mCoinSpeed;
    private long mCoinFinish;
    private double mCoinPercent;
    public InfoCheckVersion mCheckVersion;
    public string mVerifyCode;
    public long mCDBonusStart;
    private const string TimerCDBonusStart = "UpdateCDBonusStart";
    public List<ItemLogSpeed> ListLogSpeed;
    public List<ItemBonusFriend> ListBonusFriend;
    public DataLuckDrawResult MyDataLuckDrawResult;



    private DataMng()
    {
    }

    public long Milk
    {
        get => mMilk;
        set
        {
            mMilk = value;
            VmCenter.GetVm<VmMilk>().Value = mMilk;
        }
    }

    public long MilkTribute
    {
        get => mMilkTribute;
        set
        {
            mMilkTribute = value;
            VmCenter.GetVm<VmGameMain>().MilkTribute.Value = $"{mMilkTribute}";
            VmCenter.GetVm<VmTribute>().current_capacity.Value = $"{mMilkTribute}/{CurrentCapacity}L"; 
        }
    }

    public long CurrentCapacity
    {
        get => mCurrentCapacity;
        set
        {
            mCurrentCapacity = value;

            // The label uses the tribute progress total, not mMilkTribute, so
            // MyInfoTributeProgress.data must be set before this setter runs.
            VmCenter.GetVm<VmTribute>().current_capacity.Value =
                $"{MyInfoTributeProgress.data.total}/{mCurrentCapacity}L";
        }
    }

    public long Coin
    {
        get => mCoin;
        set
        {
            mCoin = value;
            VmCenter.GetVm<VmCoin>().Value = mCoin;
        }
    }

    public DataCoinProduct MyDataCoinProduct
    {
        get => mDataCoinProduct;
        set
        {
            mDataCoinProduct = value;
            // Stamping TimeSync on assignment makes the first timer tick add only the time since
            // this sync.
            mDataCoinProduct.TimeSync = CLMath.GetUnixTime(10);
            Coin = value.my_coin;
            // The IsInvoking guard stops a later assignment from starting a second 0.1 s timer.
            if (!IsInvoking(NameTimerCoinProduct))
            {
                InvokeRepeating(NameTimerCoinProduct, 0, 0.1f);
            }
        }
    }

    public void TimerCoinProduct()
    {
        var unixTime = CLMath.GetUnixTime(10);
        var offSec = unixTime - mDataCoinProduct.TimeSync;
        // If the clock reads earlier than the last sync, TimeSync is left as it is, so those
        // seconds are counted once the clock passes it again.
        if (offSec < 0)
        {
            return;
        }

        mDataCoinProduct.TimeSync = unixTime;
        mDataCoinProduct.AddCoin(offSec);
    }

    public ItemDairy MyItemDairy //产奶状态
    {
        get => mItemDairy;
        set
        {
            mItemDairy = value;
            Milk = mItemDairy.update_milk;
            mItemDairy.TimeSync = CLMath.GetUnixTime();
            // The double-speed window runs for double_sec seconds from the moment of assignment.
            mItemDairy.TimeEndDouble = (CLMath.GetUnixTime() + value.double_sec);
            VmCenter.GetVm<VmGameMain>().UpdateVm(MyItemDairy);
            VmCenter.GetVm<VmBottom>().UpdateVm(MyItemDairy, mItemDairy.end_time - mItemDairy.TimeSync);
            //牛产奶
            if (!IsInvoking(NameTimerMilkProduct))
            {
                this.InvokeRepeating(NameTimerMilkProduct, 0.0f, 1.0f);
            }

            if (!IsInvoking(NameTimerDoubleTime))
            {
                this.InvokeRepeating(NameTimerDoubleTime, 0.0f, 1.0f);
            }
        }
    }


    public void TimerMilkProduct()
    {
        var unixTime = CLMath.GetUnixTime();
        // Production has reached end_time, so the timer stops itself; assigning MyItemDairy again
        // restarts it.
        if (mItemDairy.TimeSync >= mItemDairy.end_time)
        {
            CancelInvoke(NameTimerMilkProduct);
            return;
        }

        // Clamping to end_time stops milk being counted past the end. For example, with TimeSync
        // 100, end_time 105 and now 110, offSec is 5, becoming 10 if TimeEndDouble is after 105;
        // TimeSync becomes 105, and the next tick cancels.
        if (unixTime > mItemDairy.end_time)
        {
            unixTime = mItemDairy.end_time;
        }

        var offSec = unixTime - mItemDairy.TimeSync;
        if (offSec < 0)
        {
            return;
        }

        // The whole interval is doubled whenever the double window is still open at the counted
        // time.
        if (mItemDairy.TimeEndDouble > unixTime)
        {
            offSec *= 2;
        }

        this.Milk += offSec;
        mItemDairy.TimeSync = unixTime;

        VmCenter.GetVm<VmGameMain>().UpdateVm(MyItemDairy);
        VmCenter.GetVm<VmBottom>().UpdateVm(MyItemDairy, offSec);
    }

    public void TimerDoubleTime()
    {
        var unixTime = CLMath.GetUnixTime();

        // A null span string is shown as empty text.
        VmCenter.GetVm<VmGameMain>().TimeDoubleSpeed.Value = CLMath.GetSpanTimeByEnd(MyItemDairy.TimeEndDouble) ?? "";

        if (mItemDairy.TimeEndDouble <= unixTime)
        {
            CancelInvoke(NameTimerDoubleTime);
            return;
        }
    }


    public int Grass
    {
        // Grass is stored in mDataHomeIndex, so replacing that object also changes the grass value
        // read here.
        get => mDataHomeIndex.forage;
        set
        {
            mDataHomeIndex.forage = value;
            VmCenter.GetVm<VmTops>().TxtGrass.Value = $"{value}g";
        }
    }

    public bool CanCollect()
    {
        return mCoinCollect >= mCoinPass;
    }

    private void UpdateCoinTxt()
    {
        // Runs once a second. Passed coin grows by mCoinSpeed; when it passes mCoinFinish, one
        // finished batch moves into mCoinCollect. For example, pass 90, speed 20, finish 100 gives
        // pass 110, then collect +100 and pass 10.
        mCoinPass += mCoinSpeed;
        if (mCoinPass > mCoinFinish)
        {
            mCoinCollect += mCoinFinish;
            mCoinPass -= mCoinFinish;
        }

        var vmTops = VmCenter.GetVm<VmTops>();
        // While collected coin is below passed coin, the profit progress text is mirrored;
        // otherwise the label shows the collectable amount.
        if (mCoinCollect < mCoinPass)
        {
            vmTops.CoinCollect.Value = VmCenter.GetVm<VmProfit>().TxtProgress.Value;
        }
        else
        {
            vmTops.CoinCollect.Value = $"一键采集：{mCoinCollect}";
        }
    }

    private void UpdateCoinCircle()
    {
        var vmTops = VmCenter.GetVm<VmTops>();
        // Runs every 0.1 s, so it adds a tenth of the per-second fraction: speed 20 and finish 100
        // add 0.02 per tick, and the modulo wraps the circle back into the range 0 to 1.
        mCoinPercent += ((double) mCoinSpeed / mCoinFinish) / 10;
        mCoinPercent %= 1;
        vmTops.Cirlce.mPercent.Value = mCoinPercent;
    }

    public void SetCoinProduct(DataHomeIndex data)
    {
        mCoinCollect = data.receive_coin;
        mCoinPass = data.pass_coin;
        mCoinSpeed = data.coin_speed;
        mCoinFinish = data.finish_coin;
        // The circle starts at the share of the current batch already passed.
        mCoinPercent = (double) mCoinPass / mCoinFinish;
        // Cancelling before starting means repeated calls restart both timers instead of running
        // duplicates.
        CancelInvoke(nameof(UpdateCoinTxt));
        InvokeRepeating(nameof(UpdateCoinTxt), 0, 1);
        CancelInvoke(nameof(UpdateCoinCircle));
        InvokeRepeating(nameof(UpdateCoinCircle), 0, 0.1f);
    }


    public string mDeviceID = "";


    public DataHomeIndex mDataHomeIndex = new DataHomeIndex();

    public ResConfig mResConfig = new ResConfig();

    public ItemUserInfo mUserInfo = new ItemUserInfo();
    public InfoInitParams mInfoInitParams = new InfoInitParams();
    public MusicConfig mMusicConfig = new MusicConfig();


    private string nowVersion = "";

    public string mNowVersion
    {
        get
        {
            // The version is fetched from the Android bridge on first read and cached; an empty
            // result is fetched again on the next read.
            if (string.IsNullOrEmpty(nowVersion))
            {
                nowVersion = BridgeAndroid.Instance.GetNowVersion();
            }

            return nowVersion;
        }
        set => nowVersion = value;
    }

    public long CDBonusStart
    {
        set
        {
            mCDBonusStart = value;
            // A zero or negative cooldown stops the countdown at once.
            if (mCDBonusStart <= 0)
            {
                CancelInvoke(TimerCDBonusStart);
                return;
            }

            if (!IsInvoking(TimerCDBonusStart))
            {
                InvokeRepeating(TimerCDBonusStart, 0, 1);
            }
        }
    }

    private void UpdateCDBonusStart()
    {
        var vmBonus = VmCenter.GetVm<VmBonus>();
        // Each tick shows the remaining time, then counts down one second. Starting from 3, it
        // shows 3, 2, 1 and 0, and cancels on the tick that finds -1.
        if (mCDBonusStart >= 0)
        {
            vmBonus.TxtBonusMine.Value = CLMath.GetSpanTime(mCDBonusStart);
            mCDBonusStart--;
            return;
        }

        CancelInvoke(TimerCDBonusStart);
    }


    public InfoBonusFriend mInfoBonusFriendGood = new InfoBonusFriend();
    public InfoBonusFriend mInfoBonusFriendAlmost = new InfoBonusFriend();
    public InfoBonusFriend mInfoBonusFriendBad = new InfoBonusFriend();

    public InfoBucket mInfoBucket = new InfoBucket();


    public InfoTributeIndex mTributeIndex = new InfoTributeIndex();

    public InfoTributeIndex mInfoTributeIndexOne = new InfoTributeIndex();
    public InfoTributeIndex mInfoTributeIndexTwo = new InfoTributeIndex();

    public InfoFriendsCount mInfoFriendsCount = new InfoFriendsCount();
    public InfoFriendList mInfoFriendsListOne = new InfoFriendList();
    public InfoFriendList mInfoFriendsListTwo = new InfoFriendList();

    public InfoSelectBackground mInfoSelectBackground = new InfoSelectBackground();
    public InfoNoticeList mInfoNoticeList = new InfoNoticeList();


    public HelpCenter mHelpCenter = new HelpCenter();

    public InfoUser MyInfoUser = new InfoUser();

    public string mOaid = "";


    public string MoneyTaskToken = "";


    public List<ItemLogCoin> ListLogCoin = new List<ItemLogCoin>();
    public List<ItemLogCoin> ListLogRate = new List<ItemLogCoin>();
    public List<ItemLogCoin> ListLogGrass = new List<ItemLogCoin>();

    public InfoRank mInfoRank = new InfoRank();


    private DataLuckDraw mDataLuckDraw = new DataLuckDraw();

    public DataLuckDraw MyDataLuckDraw
    {
        get => mDataLuckDraw;
        set
        {
            // The incoming data is merged into the existing object: an empty list or a zero daily
            // count keeps the old value, while the other counts are always overwritten.
            if (value.list.Count > 0)
            {
                mDataLuckDraw.list = value.list;
            }

            mDataLuckDraw.lottery_number = value.lottery_number;
            mDataLuckDraw.videos_number = value.videos_number;
            mDataLuckDraw.cooling_sec = value.cooling_sec;
            if (value.everyday_lottery_number > 0)
            {
                mDataLuckDraw.everyday_lottery_number = value.everyday_lottery_number;
            }

            mDataLuckDraw.watch_videos_lottery_number = value.watch_videos_lottery_number;
            var vmLuckDraw = VmCenter.GetVm<VmLuckDraw>();
            vmLuckDraw.TxtDraw.Value = $"转盘券X{mDataLuckDraw.lottery_number}";
            vmLuckDraw.TxtInfo.Value = $"消耗完每天凌晨赠送{mDataLuckDraw.everyday_lottery_number}张转盘券";
            vmLuckDraw.mList.SetListItem<ItemLuckDraw, VmItemDraw>(mDataLuckDraw.list);

            var vmDlgAddNumLuckDraw = VmCenter.GetVm<VmDlgAddNumLuckDraw>();
            vmDlgAddNumLuckDraw.TxtContent.Value = $"是否观看视频兑换{mDataLuckDraw.watch_videos_lottery_number}张转盘券?";
            vmDlgAddNumLuckDraw.TxtTips.Value =
                $"每天晚上20点整重置视频次数（剩余{mDataLuckDraw.videos_number}次）";
        }
    }

    public InfoTributeProgress MyInfoTributeProgress = new InfoTributeProgress();


    public async Task StartTribute()
    {
        // Any running tick is stopped first, and again before the new one starts, so two calls
        // whose requests overlap cannot leave two UpdateTribute timers running.
        CancelInvoke(nameof(UpdateTribute));

        var info =
            await WebUtil.Instance.RequestPost<InfoTributeProgress>("tribute/trubute_progress",
                "");
        // On failure the previous progress stays, and no timer is left running.
        if (info.success)
        {
            MyInfoTributeProgress = info;
            MonoSingleton<DataMng>.Instance.CurrentCapacity = info.data.max_capacity;
            CancelInvoke(nameof(UpdateTribute));
            InvokeRepeating(nameof(UpdateTribute), 0, 1);
        }
    }

    public void ResumeTribute()
    {
        var total = MyInfoTributeProgress.data.total;
        VmCenter.GetVm<VmTribute>().current_capacity.Value =
            $"{total}/{CurrentCapacity}L";
        // The first resumed tick comes one second later.
        InvokeRepeating(nameof(UpdateTribute), 1, 1); //继续
    }

    public void EndTribute()
    {
        CancelInvoke(nameof(UpdateTribute));
    }

    private void UpdateTribute()
    {
        var total = MyInfoTributeProgress.data.total;
        // Once the total has reached max_capacity, the label is refreshed one last time and the
        // timer stops.
        if (total >= MyInfoTributeProgress.data.max_capacity)
        {
            VmCenter.GetVm<VmGameMain>().MilkTribute.Value = $"{total}L";
            VmCenter.GetVm<VmTribute>().current_capacity.Value =
                $"{total}/{CurrentCapacity}L"; //当前正在捐赠的牛奶量/捐赠上限
            EndTribute();
            return;
        }


        // Each tick advances progress time by one second and adds one litre for every progress
        // entry still running. For example, total 10, time 4 and end times 5 and 7 give 12, then
        // 13, 14, and at time 8 nothing is added.
        MyInfoTributeProgress.time++;

        foreach (var ip in MyInfoTributeProgress.data.progress)
        {
            if (ip.end_time >= MyInfoTributeProgress.time)
            {
                total++;
            }
        }

        VmCenter.GetVm<VmGameMain>().MilkTribute.Value = $"{total}L";
        VmCenter.GetVm<VmTribute>().current_capacity.Value =
            $"{total}/{CurrentCapacity}L"; //当前正在捐赠的牛奶量/捐赠上限

        // No entry was active, so the total is final and the timer stops; the label has already
        // been refreshed above.
        if (total == MyInfoTributeProgress.data.total)
        {
            EndTribute();
            return;
        }

        MyInfoTributeProgress.data.total = total;
    }

    public void InitUser()
    {
    }
}

/// <summary>
/// Holds two integer version numbers.
/// </summary>
public class ResConfig
{
    public int VersionJson;
    public int VersionAbAndroid;
}
