/*
 * Wallet view model. UpdateVm stores the server's money info in values that UiWallet binds to. The
 * withdraw button runs CurMoneyIndex and then WithdrawCheck, which stops with a toast or a
 * navigation at the first failing condition. When every check passes, it withdraws directly or
 * through a confirm dialog that calls Withdraw. Before UpdateVm runs, the list is empty and a
 * withdraw stops at the first check.
 */
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
[VmAutoInit]
public class VmWallet : VmBase
{
    private float UserMoney = 0f;
    private int WxAuth = 0;
    private VmItemWallet CurItem;

    public VmList mList=new VmList();
    public VmBtn BtnDetails=new VmBtn();
    public VmBtn BtnGetMoney=new VmBtn();
    public VmBtn BtnWithdraw=new VmBtn();
    public VmString TxtMine=new VmString();
    public VmString TxtTips=new VmString();
    public VmString TxtTipsDetail=new VmString();

    private string AuthQr="";
    private int MoneyIndex = -1;
    /// <summary>
    /// The value -1 fails the count check until UpdateVm stores the server's remaining withdrawals.
    /// </summary>
    private int WithdrawCount = -1;


    public VmWallet ()
    {
    	// This handler only logs and re-enables the button.
    	BtnGetMoney.DelOnBtn = () =>
        {
	        Debug.Log("去实名认证");
            BtnGetMoney.Interactable.Value = true;
	    };
        BtnDetails.DelOnBtn = () =>
        {
            Debug.Log("余额详情");
            MonoSingleton<ModelUser>.Instance.AsyncMoneyDetails(BtnDetails);
        };
        BtnWithdraw.DelOnBtn = () =>
        {
            // Also sets CurItem, which the log line and WithdrawCheck rely on; with no options it
            // stays null and WithdrawCheck stops at MoneyIndex -1.
            MoneyIndex=CurMoneyIndex();
            Debug.Log($"立即提现 MoneyIndex:{MoneyIndex}, MoneyId:{CurItem?.MoneyId.Value}");
            WithdrawCheck();
        };
       

    }
    
    public void UpdateVm(InfoGetMyMoney info)
    {
        TxtTips.Value = info.data.explain.title;
        TxtTipsDetail.Value = info.data.explain.body;
        mList.SetListItem<ItemOption,VmItemWallet>(info.data.withdraw_option);
        // authentication 0 makes the get-money button interactable, and WithdrawCheck later reads
        // that flag as real-name verification still needed.
        BtnGetMoney.Interactable.Value = info.data.authentication==0;
        TxtMine.Value = string.Format("<size=80>{0}<size=60>元</size></size>", info.data.user_money);
        UserMoney = info.data.user_money;
        MonoSingleton<ModelUser>.Instance.UserMoney = info.data.user_money.ToString();
        WxAuth = info.data.is_official_accept;
        WithdrawCount = info.data.withdraw_count;
        // The QR is stored only when is_official_accept is 0; otherwise the earlier value stays.
        if (WxAuth==0)
        {
            AuthQr = info.data.oauth_qr;
        }
        
        // Selects the first option by default so that CurMoneyIndex finds an item.
        if (mList.Value.Count >= 1)
        {
            (mList.Value[0] as VmItemWallet).IsSelect.Value = true;
        }
        
    }

    private int CurMoneyIndex()
    {
        // The scan runs from the end, so if several items are selected the last one wins. When
        // none is selected, CurItem is left at item 0.
        for (int i=mList.Value.Count-1;i>=0;i--)
        {
            CurItem=mList.Value[i] as VmItemWallet;
            if (CurItem.IsSelect.Value)
            {
                return i;
            }
        }

        return -1;
    }


    void WithdrawCheck()
    {
        if (MoneyIndex==-1)
        {
            //tips
            UiCenter.Instance.ShowToast("请稍后再试");
            BtnWithdraw.Interactable.Value = true;
            return;
        }
        // Compares the stored balance with the option amount. For example, a balance of 0.5 and an
        // option of 1 shows the insufficient-balance toast.
        if (UserMoney<CurItem.Money.Value)
        {
            //当前余额不足
            UiCenter.Instance.ShowToast("当前余额不足");
            BtnWithdraw.Interactable.Value = true;
            return;
        }

        if (WithdrawCount<=0)
        {
            //次数已用光
            UiCenter.Instance.ShowToast("今日提现已到达次数限制");
            BtnWithdraw.Interactable.Value = true;
            return;
        }
        Debug.Log($"今日剩余提现次数：{WithdrawCount}");

        if (WxAuth==0)
        {
            //微信授权
            Debug.Log("进行微信授权");
            // Pops the current screen before pushing the WeChat auth screen, then passes it the QR
            // saved by UpdateVm.
            Navigation.Pop();
            Navigation.Push<UiWxAuth>();
            VmCenter.GetVm<VmWxAuth>().UpdateVm(AuthQr);
            BtnWithdraw.Interactable.Value = true;
            return;
        }
        if (BtnGetMoney.Interactable.Value)
        {
            //实名认证
            Debug.Log("进行实名认证");
            Navigation.Push<UiAuthen>();
            BtnWithdraw.Interactable.Value = true;
            return;
        }
        // An option of exactly 0.3f withdraws at once with no dialog. Any other amount opens
        // UiNotify, and VmNotify gets a confirm callback that calls Withdraw.
        if (CurItem.Money.Value==0.3f)
        {
            MonoSingleton<ModelUser>.Instance.AsyncWithdraw(BtnWithdraw,CurItem.MoneyId.Value, MonoSingleton<ModelUser>.Instance.UserRealname);

        }
        else
        {
            UIKit.OpenPanel<UiNotify>();
            VmCenter.GetVm<VmNotify>().UpdateVm("提示", $"确认提现{CurItem.Money.Value}元", "确认提现", "",false,
                () => { Withdraw(BtnWithdraw); }, BtnWithdraw);
        }
        
        
    }
    public void Withdraw(global::VmBtn btn)
    {
        // MoneyAudit 0 withdraws directly; any other value sends a withdrawal application instead.
        if (CurItem.MoneyAudit.Value == 0)
        {
            MonoSingleton<ModelUser> .Instance.AsyncWithdraw(btn, CurItem.MoneyId.Value, MonoSingleton<ModelUser>.Instance.UserRealname);
        }
        else
        {
            MonoSingleton<ModelUser>.Instance.AsyncApplyWithdraw(btn, CurItem.MoneyId.Value, MonoSingleton<ModelUser>.Instance.UserRealname);
        }
    }
}
}
