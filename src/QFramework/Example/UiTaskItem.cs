/*
 * Fills one task row from a DataItem and wires the row's widgets to it. VmItemTask.SetItem copies
 * the icon, title and description into string values. It then chooses the button label and click
 * action from unique_type. UiItemTask.BindVm builds one-way bindings for the texts, icon and
 * button state, plus the click binding, against the view model it is handed.
 */
namespace QFramework.Example
{
    using Loxodon.Framework.Binding;
    using Loxodon.Framework.Binding.Builder;
    using CL;
    using UnityEngine;
    using UnityEngine.UI;
    using System.Linq.Expressions;
    public class VmItemTask : VmBase
    {
        public VmString TxtName = new VmString();
        public VmString TxtDetails = new VmString();
        public VmString SpriteIcon = new VmString();
        public VmString TxtBtn = new VmString();
        public VmBtn BtnTask = new VmBtn();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            // The item must be a DataItem; otherwise info is null and the following field reads
            // throw.
            var info = val as DataItem;
            SpriteIcon.Value = info.img_url;
            TxtName.Value = info.title;
            TxtDetails.Value = info.description;
            // The four listed types share the "进入" label and differ only in what the click opens.
            // Any other value, including null, falls to the default branch.
            switch (info.unique_type)
            {
                case "game_trial":
                    TxtBtn.Value = "进入";
                    BtnTask.DelOnBtn=()=>
                    {
                        BridgeAndroid.Instance.OpenGameCenter(ModelUser.Instance.UserId,0);
                        // Sets the button interactable again once the game center call returns.
                        BtnTask.Interactable.Value = true;
                    };
                    break;
                case "task_task":
                    TxtBtn.Value = "进入";
                    BtnTask.DelOnBtn = () =>
                    {
                        // The button view model itself is passed in, so OpenThirdTask can change
                        // its state.
                        WebCenter.Instance.OpenThirdTask(BtnTask);
                    };
                    break;
                case "trial_applets":
                    TxtBtn.Value = "进入";
                    BtnTask.DelOnBtn = () =>
                    {
                        BridgeAndroid.Instance.OpenMiniProgram("MINI_PROGRAM_ID", "");
                        // Re-enables the button through SetEnable rather than writing Interactable
                        // directly.
                        BtnTask.SetEnable(true);
                    };
                    break;
                case "game_app":
                    TxtBtn.Value = "进入";
                    BtnTask.DelOnBtn = () =>
                    {
                        BridgeAndroid.Instance.OpenMoGu(ModelUser.Instance.UserId);
                        BtnTask.SetEnable(true);
                    };
                    break;
                default:
                    // Unrecognized task types get a "待完成" label and a toast instead of opening
                    // anything.
                    TxtBtn.Value = "待完成";
                    BtnTask.DelOnBtn = () =>
                    {
                        UiCenter.Instance.ShowToast("待完成");
                        BtnTask.Interactable.Value = true;
                    };
                    break;
            }
        }
    }

    public class UiItemTask : UIElement
    {
        BindingSet<UiItemTask, VmItemTask> bindingSet;

        [SerializeField] public Text TxtName;
        [SerializeField] public Text TxtDetails;
        [SerializeField] public Button BtnGo;
        [SerializeField] public Text TxtBtn;
        [SerializeField] public AsyncSpriteLoader Icon;

        void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }

        /// <summary>
        /// Builds a new binding set against the given view model. It is cast to VmItemTask, so
        /// another VmBase type gives the bindings a null source.
        /// </summary>
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemTask, VmItemTask>(viewmode as VmItemTask);
            bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
            bindingSet.Bind(TxtBtn).For(v => v.text).To(vm => vm.TxtBtn.Value);
            bindingSet.Bind(TxtDetails).For(v => v.text).To(vm => vm.TxtDetails.Value);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.SpriteIcon.Value);
            // One-way binding: the view model's Interactable value drives whether the button can
            // be pressed.
            bindingSet.Bind(BtnGo).For(v => v.interactable).To(vm => vm.BtnTask.Interactable.Value);
            bindingSet.Bind(BtnGo).For(v => v.onClick).To(vm => vm.BtnTask.OnBtn);
            bindingSet.Build();
        }

        /// <summary>
        /// Nulls the serialized widget references. The binding set is left in place.
        /// </summary>
        public void Clear()
        {
            TxtName = null;
            TxtDetails = null;
            BtnGo = null;
            TxtBtn = null;
            Icon = null;
        }

        /// <summary>
        /// Returns a fixed identifier instead of deriving it from the type.
        /// </summary>
        public override string ComponentName
        {
            get { return "UiItemTask"; }
        }
    }
}
