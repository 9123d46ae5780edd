/*
 * Shows a ranking panel with two tabs, each backed by a different ranking list. VmRank holds the
 * list, the invite button and two toggles numbered 0 and 1. Turning a toggle on asks UiCenter to
 * show the ranking for that index. UpdateVm fills the list from the part of the rank data chosen
 * by type, and UiRank binds the widgets to the shared VmRank from VmCenter.
 */
using System;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmRank: VmBase
    {
        /// <summary>
        /// Chooses which ranking UpdateVm shows: 0 for the milk ranking and 1 for the amount
        /// ranking.
        /// </summary>
        public int type;
        public VmList mList = new VmList();
        public VmBtn BtnInvite = new VmBtn();
        public VmTog TogOne = new VmTog(0);
        public VmTog TogTwo = new VmTog(1);

        public VmRank()
        {
            // Passes the button itself to the invite-friend screen.
            BtnInvite.DelOnBtn = () => { UiCenter.Instance.ShowInviteFriend(BtnInvite); };
            // Only the switch to on triggers a reload, so a tab being turned off by its group does
            // not request a second ranking.
            TogOne.DelOnTog = IsOn =>
            {
                if (IsOn)
                {
                    UiCenter.Instance.ShowRank(TogOne.Index);    
                }
                
            };  
            TogTwo.DelOnTog = IsOn =>
            {
                if (IsOn)
                {
                    UiCenter.Instance.ShowRank(TogTwo.Index);    
                }
                
            };   
        }

        public void UpdateVm(InfoRank info)
        {

            // If type is neither 0 nor 1, the list is left as it was.
            switch (type)
            {
                case 0 :
                    mList.SetListItem<ItemRank, VmItemRank>(info.data.milk_rank);
                    break;           
                case 1 :
                    mList.SetListItem<ItemRank, VmItemRank>(info.data.amount_rank);
                    break;
            }
        }
           
    }

    public class UiRankData : UIPanelData
    {
    }

    public class UiRank : UIPanel
    {
	    public CUiList mList;	
	    public Toggle TogOne;
	    public Toggle TogTwo;
	    public Button BtnInvite;	
	    public const string Name = "UiRank";
        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }
        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiRankData ?? new UiRankData();
            bindingSet = this.CreateBindingSet<UiRank, VmRank>(VmCenter.GetVm<VmRank>());
            bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
            // Toggle changes go to the view-model command, and the two-way bindings below keep
            // isOn in step with the toggle view-model's Interactable value.
            bindingSet.Bind(TogOne).For(v => v.onValueChanged).To<bool>(vm => vm.TogOne.OnTog);
            bindingSet.Bind(TogTwo).For(v => v.onValueChanged).To<bool>(vm => vm.TogTwo.OnTog);
            // Two-way: onValueChanged writes isOn back to the view-model, and changes to the
            // view-model value set isOn.
            bindingSet.Bind(TogOne).For(v=>v.isOn,v=>v.onValueChanged).To(vm => vm.TogOne.Interactable.Value).TwoWay();
            bindingSet.Bind(TogTwo).For(v=>v.isOn,v=>v.onValueChanged).To(vm => vm.TogTwo.Interactable.Value).TwoWay();
            bindingSet.Bind(BtnInvite).For(v=>v.onClick).To(vm => vm.BtnInvite.OnBtn);
            bindingSet.Bind(BtnInvite).For(v=>v.interactable).To(vm => vm.BtnInvite.Interactable.Value);
            bindingSet.Build();
        }
        protected override void OnOpen(IUIData uiData = null)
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
        protected override void ClearUIComponents()
        {
            mData = null;
        }
        
        private UiRankData mPrivateData = null;
        public UiRankData Data => mData;
        private BindingSet<UiRank, VmRank> bindingSet;
        /// <summary>
        /// Lazily creates empty data on first read. Setting it also updates the base panel's
        /// mUIData.
        /// </summary>
        private UiRankData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiRankData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
