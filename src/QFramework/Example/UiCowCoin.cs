/*
 * Drives the cow-coin panel. OnInit stores the panel data, then binds the click events of the
 * get-reward, back and help buttons to handlers on the VmCowCoin view model that VmCenter returns.
 * The locate and other buttons, the round and reward texts and the card element are held but not
 * bound in this class. ClearUIComponents releases all of them together with the data.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example {
    /// <summary>
    /// Has no fields of its own; it only gives the panel a typed data object.
    /// </summary>
    public class UiCowCoinData : UIPanelData {
    }

    public class UiCowCoin : UIPanel {
        public const string Name = "UiCowCoin";
        [SerializeField]
        public Button BtnBack;

        [SerializeField]
        public Button BtnHelp;

        [SerializeField]
        public Button BtnLocate;

        [SerializeField]
        public Text TxtCoundRound;

        [SerializeField]
        public Button BtnOther;

        [SerializeField]
        public Text TxtRound;

        [SerializeField]
        public Text TxtRewardNum;

        [SerializeField]
        public Button BtnGetReward;

        [SerializeField]
        public UiItemCard BtnCard;

        BindingSet<UiCowCoin, VmCowCoin> bsCoin;


        protected override void OnInit(IUIData uiData = null) {
            mData = uiData as UiCowCoinData ?? new UiCowCoinData();
            UiBinding();
        }

        protected override void OnOpen(IUIData uiData = null) {
        }

        protected override void OnShow() {

        }

        protected override void OnHide() {

        }

        protected override void OnClose() {
        }

        void UiBinding() {
            // The set pairs this view with the VmCowCoin instance VmCenter returns, and each To
            // path below is read against that instance.
            bsCoin = this.CreateBindingSet<UiCowCoin, VmCowCoin>(VmCenter.GetVm<VmCowCoin>());
            //绑定button事件

            bsCoin.Bind(BtnGetReward).For(v => v.onClick).To(vm => vm.BtnGetReward.OnBtn);
            bsCoin.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);
            bsCoin.Bind(BtnHelp).For(v => v.onClick).To(vm => vm.BtnHelp.OnBtn);

            bsCoin.Build();
        }

        protected override void ClearUIComponents() {
            BtnBack = null;
            BtnHelp = null;
            BtnLocate = null;
            TxtCoundRound = null;
            BtnOther = null;
            TxtRound = null;
            TxtRewardNum = null;
            BtnGetReward = null;
            BtnCard = null;
            // Assigning null goes through the mData setter, which clears both the base mUIData and
            // the typed copy.
            mData = null;
        }

        public UiCowCoinData Data {
            get {
                return mData;
            }
        }

        UiCowCoinData mData {
            get {
                // A null field is replaced by a new empty object on the next read, so Data never
                // yields null.
                return mPrivateData ?? (mPrivateData = new UiCowCoinData());
            }
            set {
                mUIData = value;
                mPrivateData = value;
            }
        }
        UiCowCoinData mPrivateData = null;
    }
}
