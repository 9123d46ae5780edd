using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiFriendsData : UIPanelData
    {
    }

    public class UiFriends : UIPanel
    {
        public CUiList UiList;
        #region PrivateField

        BindingSet<UiFriends, VmFriends> bindingSet;
        private UiFriendsData mPrivateData;
        #endregion
        #region Property
        public UiFriendsData Data
        {
            get { return mData; }
        }

        private UiFriendsData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiFriendsData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
        #endregion
        public const string Name = "UiFriends";

        [SerializeField]
        public Toggle TogOne;

        [SerializeField]
        public Toggle TogTwo;

        [SerializeField]
        public Image NoData;

        [SerializeField]
        public UiItemFriend ItemFriend;

        protected override void ProcessMsg (int eventId,QMsg msg)
        {
        }
        protected override void OnInit (IUIData uiData = null)
        {
            mData = uiData as UiFriendsData ?? new UiFriendsData();

            bindingSet = this.CreateBindingSet<UiFriends, VmFriends>(VmCenter.GetVm<VmFriends>());
            
            bindingSet.Bind(NoData.gameObject).For(v => v.activeSelf).To(vm => vm.GoNoData.Value);

            bindingSet.Bind(UiList).For(v => v.ListVm).To(vm => vm.mList.Value);

            bindingSet.Bind(UiList).For(v => v.Move2End).To(vm => vm.mList.Move2End.Value);

            bindingSet.Bind(TogOne).For(v => v.onValueChanged).To(vm => vm.TogOne.DelOnTog);

            bindingSet.Bind(TogTwo).For(v => v.onValueChanged).To(vm => vm.TogTwo.DelOnTog);
            
            bindingSet.Bind(TogOne).For(v => v.isOn,v => v.onValueChanged).To(vm => vm.TogOne.Interactable.Value).TwoWay();
            
            bindingSet.Bind(TogTwo).For(v => v.isOn,v => v.onValueChanged).To(vm => vm.TogTwo.Interactable.Value).TwoWay();

            bindingSet.Build ();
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
        protected override void ClearUIComponents()
        {
            this.TogOne =null ;
            
            this.TogTwo =null ;

            this.NoData =null ;

            this.ItemFriend =null ;
            
            mData = null;
        }
    }
}
