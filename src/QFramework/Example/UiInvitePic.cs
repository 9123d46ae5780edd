/*
 * Defines the invite-picture panel and its empty data types. OnInit keeps the passed data or a new
 * UiInvitePicData and binds the clicks of the three share buttons to the VmInvitePic taken from
 * VmCenter. It then moves the panel to the front and disables the paging scroll.
 * VmInvitePic.UpdateVm later re-enables the scroll and feeds it the background list. Hiding the
 * panel calls ShowWebPage on a UiWebPage panel if one is found.
 */
using QFramework;
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Random = UnityEngine.Random;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class UiInvitePicData : UIPanelData
    {

    }
    public class UiInvitePic : UIPanel
    {
        public PagingScroll pagingScroll;


        #region Template

        private BindingSet<UiInvitePic, VmInvitePic> bindingSet;
        public const string Name = "UiInvitePic";
        [SerializeField]
        public UnityEngine.UI.Button BtnWxFriend;
        [SerializeField]
        public UnityEngine.UI.Button BtnWxSocail;
        [SerializeField]
        public UnityEngine.UI.Button BtnWxLocal;

        private UiInvitePicData mPrivateData = null;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }
        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiInvitePicData ?? new UiInvitePicData();

            bindingSet = this.CreateBindingSet<UiInvitePic, VmInvitePic>(VmCenter.GetVm<VmInvitePic>());

            bindingSet.Bind(BtnWxFriend).For(v => v.onClick).To(vm => vm.BtnWxFriend.OnBtn);
            bindingSet.Bind(BtnWxSocail).For(v => v.onClick).To(vm => vm.BtnWxSocail.OnBtn);
            bindingSet.Bind(BtnWxLocal).For(v => v.onClick).To(vm => vm.BtnWxLocal.OnBtn);
            bindingSet.Build();
            // Placing the panel last among its siblings draws it on top.
            base.transform.SetAsLastSibling();
            // Stays off until VmInvitePic.UpdateVm supplies the background list.
            pagingScroll.enabled = false;
            
        }
        protected override void OnOpen(IUIData uiData = null)
        {
        }
        protected override void OnShow()
        {
        }
        protected override void OnHide()
        {
            // The null check covers the case where UIKit finds no UiWebPage panel.
            if (UIKit.GetPanel<UiWebPage>()!=null)
            {
                UIKit.GetPanel<UiWebPage>().ShowWebPage();
            }
        }
        protected override void OnClose()
        {
        }
        protected override void ClearUIComponents()
        {
            BtnWxFriend = null;
            BtnWxSocail = null;
            BtnWxLocal = null;

            // Later reads of Data then create a fresh empty instance through the lazy getter.
            mData = null;
        }

        public UiInvitePicData Data
        {
            get
            {
                return mData;
            }
        }



        UiInvitePicData mData
        {
            get
            {
                // Creates an empty data object on first read, so Data never returns null.
                return (mPrivateData == null) ? (mPrivateData = new UiInvitePicData()) : mPrivateData;
            }

            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
        #endregion
    }

    public class UiInvitePopData : UIPanelData
    {
    }
}
