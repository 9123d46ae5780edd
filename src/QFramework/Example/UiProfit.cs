/*
 * Runs the profit panel, which shows today's, yesterday's, monthly and total profit, coin and
 * speed figures, a circular progress fill and a scrolling list of profit items. OnInit binds every
 * widget to the shared VmProfit from VmCenter and registers a list-refresh handler. OnOpen
 * schedules one layout rebuild, and OnClose releases that handler. The panel data is kept in a
 * lazily created backing field that also updates the base panel's data, and ClearUIComponents
 * drops the widget references.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QF;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiProfit : UIPanel
    {
        public RectTransform layout;
        public const string Name = "UiProfit";
        [SerializeField] public ScrollRect ScrollView;
        [SerializeField] public Text TxtProfitToday;
        [SerializeField] public Text LabProfitToday;
        [SerializeField] public Text TxtYesterday;
        [SerializeField] public Text TxtMon;
        [SerializeField] public Text TxtSum;
        [SerializeField] public Button BtnCollect;
        [SerializeField] public Image Run;
        [SerializeField] public Text TxtProgress;
        [SerializeField] public Text TxtCoin;
        [SerializeField] public Button BtnCoin;
        [SerializeField] public Text TxtSpeed;
        [SerializeField] public Button BtnSpeed;
        [SerializeField] public UiItemTaskBase ItemTask;
        /// <summary>
        /// Handle from the refresh-event registration. It is set in OnInit and disposed in OnClose,
        /// so OnClose expects OnInit to have run first.
        /// </summary>
        private System.IDisposable mListRefesh;
        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }
        protected override void OnInit(IUIData uiData = null)
        {
            // Falls back to empty panel data when none is passed or it is of another type.
            mData = uiData as UiProfitData ?? new UiProfitData();
            // Gets the view-model from VmCenter instead of creating one here.
            bindingSet = this.CreateBindingSet<UiProfit, VmProfit>(VmCenter.GetVm<VmProfit>());
            bindingSet.Bind(TxtProfitToday).For(v => v.text).To(vm => vm.TxtToday.Value);
            bindingSet.Bind(TxtYesterday).For(v => v.text).To(vm => vm.TxtYesterday.Value);
            bindingSet.Bind(TxtMon).For(v => v.text).To(vm => vm.TxtThisMon.Value);
            bindingSet.Bind(TxtSum).For(v => v.text).To(vm => vm.TxtTotal.Value);
            bindingSet.Bind(TxtCoin).For(v => v.text).To(vm => vm.TxtCoin.Txt.Value);
            bindingSet.Bind(TxtSpeed).For(v => v.text).To(vm => vm.TxtSpeed.Value);
            bindingSet.Bind(TxtProgress).For(v => v.text).To(vm => vm.TxtProgress.Value);
            // The radial fill follows the circle view-model's percent, which Image.fillAmount
            // reads in the 0 to 1 range.
            bindingSet.Bind(Run).For(v => v.fillAmount).To(vm => vm.Cirlce.mPercent.Value);
            bindingSet.Bind(BtnCoin).For(v => v.onClick).To(vm => vm.BtnDetailsCoin.OnBtn);
            bindingSet.Bind(BtnCoin).For(v => v.interactable).To(vm => vm.BtnDetailsCoin.Interactable.Value);
            bindingSet.Bind(BtnSpeed).For(v => v.onClick).To(vm => vm.BtnDetailsSpeed.OnBtn);
            bindingSet.Bind(BtnSpeed).For(v => v.interactable).To(vm => vm.BtnDetailsSpeed.Interactable.Value);
            bindingSet.Bind(BtnCollect).For(v => v.onClick).To(vm => vm.BtnCollect.OnBtn);
            bindingSet.Bind(BtnCollect).For(v => v.interactable).To(vm => vm.BtnCollect.Interactable.Value);
            // Hands the whole list view-model to the CUiList, which creates the profit rows.
            bindingSet.Bind(ListProfit).For(v => v.ListVm).To(vm => vm.ListProfit.Value);
            bindingSet.Build();
            // When a list announces a refresh, the layout is rebuilt so the scroll content takes
            // the new item heights. The handler is registered on every init and released when
            // the panel closes.
            mListRefesh = TypeEventSystem.Register<EventUiListRefesh>(( _  ) =>
            {
                ResizeList();
            });
        }
        protected override void OnOpen(IUIData uiData = null)
        {
            // MonoBehaviour.Invoke runs ResizeList one second after opening, so the layout is
            // rebuilt after the list content has had time to fill in.
            Invoke(nameof(ResizeList),1);
        }

        void ResizeList()
        {
            // Recomputes sizes under layout right away, without waiting for the end of the frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(layout);
        }
        protected override void OnShow()
        {
        }
        protected override void OnHide()
        {
        }
        protected override void OnClose()
        {
            mListRefesh.Dispose();
        }
        protected override void ClearUIComponents()
        {
            ScrollView = null;
		TxtProfitToday = null;
		LabProfitToday = null;
		TxtYesterday = null;
		TxtMon = null;
		TxtSum = null;
		BtnCollect = null;
		Run = null;
		TxtProgress = null;
		TxtCoin = null;
		BtnCoin = null;
		TxtSpeed = null;
		BtnSpeed = null;
		ItemTask = null;
            mData = null;
        }
		public CUiList ListProfit;
        public UiProfitData Data => mData;
		private BindingSet<UiProfit, VmProfit> bindingSet;
        private UiProfitData mPrivateData = null;
        /// <summary>
        /// Reading always returns an object: if none is stored, an empty UiProfitData is created
        /// and kept. Setting writes the same value to mUIData and to the private backing field.
        /// </summary>
        private UiProfitData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiProfitData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
