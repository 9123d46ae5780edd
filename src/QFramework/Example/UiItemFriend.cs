/*
 * A list item that shows one friend entry by binding its name, state and count texts, avatar icon,
 * background color and more button to a VmItemFriendList view model. BindVm does all the wiring
 * and must be called with the item's view model before the item shows data. Clear only drops the
 * serialized references such as Item, BtnMore and TxtName.
 */
using UnityEngine;
using UnityEngine.UI;
using CL;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Model;
using Loxodon.Framework.Binding.ViewModel;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class UiItemFriend : UIElement
    {
        
        #region PrivateField
        BindingSet<UiItemFriend, VmItemFriendList> bindingSet;
        #endregion
        public AsyncSpriteLoader Icon;//头像
        public Image LabBg;//底图
        public Text Name;//名字
        public Text TributeState;//赞状态
        public Text TributeCount;//赞数量 邀请码
        public GameObject GoItem;//可点开
        [SerializeField]
        public RectTransform Item;

        [SerializeField]
        public Button BtnMore;

        [SerializeField]
        public Image FriState;

        [SerializeField]
        public Text TxtTributeRun;

        [SerializeField]
        public Text TxtName;

        [SerializeField]
        public Text TxtInvite;


        void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
            
        }

        /// <summary>
        /// Calls the base first, then casts the passed view model with as, so anything other than a
        /// VmItemFriendList reaches CreateBindingSet as null.
        /// </summary>
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            // The view model's TxtName, TxtFirState and TxtInviteCode feed the Name, TributeState
            // and TributeCount texts, not the serialized TxtName or TxtInvite fields.
            bindingSet = this.CreateBindingSet<UiItemFriend, VmItemFriendList>(viewmode as VmItemFriendList);
            //绑定TxtName
            bindingSet.Bind(Name).For(v => v.text).To(vm => vm.TxtName.Value);
            //绑定TxtFirState
            bindingSet.Bind(TributeState).For(v => v.text).To(vm => vm.TxtFirState.Value);
            //绑定TxtInviteCode
            bindingSet.Bind(TributeCount).For(v => v.text).To(vm => vm.TxtInviteCode.Value);
            //绑定SpriteIcon
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.SpriteIcon.Value);
            //绑定mColor
            bindingSet.Bind(LabBg).For(v => v.color).To(vm => vm.mColor.Value);
            //绑定mShowMore
            bindingSet.Bind(BtnMore.gameObject).For(v => v.activeSelf).To(vm => vm.mShowMore.Value);
            
            // The click goes to mBtnMore.OnBtn, while the line above shows or hides the same
            // button from mShowMore.
            bindingSet.Bind(BtnMore).For(v => v.onClick).To(vm => vm.mBtnMore.OnBtn);
            
            // Bind calls only register bindings on the builder, so Build has to stay after every
            // Bind.
            bindingSet.Build ();


        }
        /// <summary>
        /// Nulls the serialized fields declared below Awake; Name, Icon, LabBg and bindingSet keep
        /// their values.
        /// </summary>
        public void Clear()
        {
            this.Item =null ;

            this.BtnMore =null ;

            this.FriState =null ;

            this.TxtTributeRun =null ;

            this.TxtName =null ;

            this.TxtInvite =null ;

        }

        /// <summary>
        /// Returns a fixed string matching the class name.
        /// </summary>
        public override string ComponentName
        {
            get { return "UiItemFriend"; }
        }
    }
}
