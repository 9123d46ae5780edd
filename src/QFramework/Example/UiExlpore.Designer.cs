using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiExlpore : UIPanel
    {
        #region PrivateField
        BindingSet<UiExlpore,VmExplore> bsExplore;
        private UiExlporeData mPrivateData;
        #endregion
        #region Property
        public UiExlporeData Data
        {
            get { return mData; }
        }

        private UiExlporeData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiExlporeData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
        #endregion
        public const string Name = "UiExlpore";

        [SerializeField]
        public Button BtnClose;

        [SerializeField]
        public Image ImgContent;

        [SerializeField]
        public Text TxtContent;

        [SerializeField]
        public Button BtnExplore;

        [SerializeField]
        public Text TxtExploreBtn;

        [SerializeField]
        public Text TxtExploreNum;

        [SerializeField]
        public Button BtnAds;

        [SerializeField]
        public Text TxtRemainNum;

        protected override void ProcessMsg (int eventId,QMsg msg)
        {
        }
        protected override void OnInit (IUIData uiData = null)
        {
            mData = uiData as UiExlporeData ?? new UiExlporeData();
            UiBinding();
        }

        protected override void OnOpen (IUIData uiData = null)
        {
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        protected override void OnClose()
        {
        }

        /// <summary>
        /// 绑定UI与数据
        /// </summary>
        private void UiBinding()
        {
            
            bsExplore = this.CreateBindingSet<UiExlpore, VmExplore>(VmCenter.GetVm<VmExplore>());
            
            bsExplore.Bind(BtnAds).For(v => v.onClick).To(vm => vm.BtnAds.OnBtn);

            bsExplore.Bind(BtnExplore).For(v => v.onClick).To(vm => vm.BtnExplore.OnBtn);

            bsExplore.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);

            //绑定TxtExploreNum
            bsExplore.Bind(TxtExploreNum).For(v => v.text).To(vm => vm.TxtExploreNum.Value);

            //绑定TxtExploreBtn
            bsExplore.Bind(TxtExploreBtn).For(v => v.text).To(vm => vm.TxtExploreBtn.Value);
            //绑定TxtRemainNum
            bsExplore.Bind(TxtRemainNum).For(v => v.text).To(vm => vm.TxtRemainNum.Value);

            bsExplore.Build ();
        }
        protected override void ClearUIComponents()
        {
            this.BtnClose =null ;

            this.ImgContent =null ;

            this.TxtContent =null ;

            this.BtnExplore =null ;

            this.TxtExploreBtn =null ;

            this.TxtExploreNum =null ;

            this.BtnAds =null ;

            this.TxtRemainNum =null ;

            mData = null;
        }
    }
}
