/*
 * View model for phone login. It keeps the current login action in a swappable callBack that the
 * confirm button invokes. It starts in password mode. Pressing the verify-code button requests an
 * SMS code, relabels the input, and swaps the action to SMS registration. Nothing shown switches
 * it back.
 */
using UnityEngine;
using QFramework.Example;
using QFramework;
using UnityEngine.UI;

public class VmLoginPhone : VmBase
{
    public VmBtn BtnConfirmLogin = new VmBtn();
    public VmBtn BtnVerifyCode = new VmBtn();
    public VmBtn BtnResetPw = new VmBtn();
    public VmString TxtPhone = new VmString();
    public VmString TxtCode = new VmString();
    public VmString TxtPhonePw = new VmString();
    public VmString TxtPhonePwInput = new VmString();

    /// <summary>
    /// Holds the active login action; BtnConfirmLogin always calls whichever callback was assigned
    /// last.
    /// </summary>
    CallBack callBack;
    public VmLoginPhone()
    { 
        /** 初始化登陆方式为密码登陆  */
        TxtPhonePwInput.Value = "请输入密码";
        TxtPhonePw.Value = "密码";
        callBack = new CallBack(() =>
        {
            /** 手机号密码登陆 */
            WebCenter.ReqPhonePwLogin(TxtPhone.Value, TxtCode.Value,BtnConfirmLogin);
        });

        BtnConfirmLogin.DelOnBtn = () =>
        {
            Debug.Log("确认登陆");
            callBack();
        };
        BtnVerifyCode.DelOnBtn = () =>
        {
            Debug.Log("验证码登陆");
            TxtPhonePwInput.Value = "请输入验证码";
            TxtPhonePw.Value = "验证码";
            Debug.Log(TxtPhone.Value + ">>>>>>>>");
            // Requests the code before swapping the callback, so a confirm press after this uses
            // TxtCode as the SMS code.
            WebCenter.ReqVerifyCode(TxtPhone.Value, "3", "0");
            callBack = new CallBack(() =>
            {
                WebCenter.ReqSmsRegister(TxtPhone.Value, TxtCode.Value, "0");
            });
            BtnVerifyCode.Interactable.Value = true;
        };
        BtnResetPw.DelOnBtn = () =>
        {
            Debug.Log("忘记密码");
        };
    }

}
