using QFramework;

namespace QFramework.Example
{
    /// <summary>
    /// Close hides the UiDlgTxt panel through UIKit, and OK simply invokes the close handler, so
    /// both buttons dismiss the dialog in the same way.
    /// </summary>
    public class VmDlgTxt :VmBase 
    {
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnOK = new VmBtn();
        public VmString TxtContent = new VmString();
        public VmString TxtBtn = new VmString(); public int BuyNum;
        public ItemBucket mItemBucket;

        public  VmDlgTxt()
        {
            BtnClose.DelOnBtn = () =>
            {
                UIKit.HidePanel<UiDlgTxt>();
            };
            BtnOK.DelOnBtn = () =>
            {
                BtnClose.DelOnBtn();
            };
        }
    }
}
