using Loxodon.Framework.Binding;

namespace QFramework.Example
{
    /// <summary>
    /// Each constructor lambda becomes its button's click handler. OK and watch-ads both call
    /// WebCenter.ReqGetRewardLuckDraw, differing only in the second argument (0 for OK, 1 for
    /// watch-ads), while close calls BlackBg.Pop.
    /// </summary>
    public class VmDlgResultLuckDraw :VmBase 
    {
        public VmBtn BtnOK = new VmBtn();
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnWatchAds = new VmBtn();
        /// <summary>
        /// The three string values are what the bound panel shows as text and icon sprite name.
        /// </summary>
        public VmString TxtContent = new VmString();
        public VmString TxtNum = new VmString();
        public VmString SpriteIcon = new VmString();

        public  VmDlgResultLuckDraw()
        {
            BtnOK.DelOnBtn = () =>
            {
                WebCenter.ReqGetRewardLuckDraw(BtnOK, 0, 1, 0);
            };
            BtnWatchAds.DelOnBtn = () =>
            {
                WebCenter.ReqGetRewardLuckDraw(BtnOK, 1, 1, 0);
            };
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
        }
    }
}
