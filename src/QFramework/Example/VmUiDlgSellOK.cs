/*
 * The close button calls BlackBg.Pop, and the OK button does the same before asking the UiCenter
 * singleton to show the wallet, passing the OK button along.
 */
using QFramework;

namespace QFramework.Example
{
    public class VmUiDlgSellOK :VmBase 
    {
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnOK = new VmBtn();
        public VmString TxtContent = new VmString();

        public  VmUiDlgSellOK()
        {
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
            BtnOK.DelOnBtn = () =>
            {
                BlackBg.Pop();
                Singleton<UiCenter>.Instance.ShowMyWallet(BtnOK);
            };
        }
    }
}
