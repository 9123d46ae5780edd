/*
 * Fills one profit-list row, turning a data item into view-model values that the row's controls
 * then show through data bindings. SetItem on the view model runs on item data; BindVm on the view
 * links each widget to one view-model field. Because the fields are bindable wrappers, setting
 * their Value updates the bound widget with no direct calls. The progress bar and percent text
 * share one visibility flag, which SetItem turns off.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    /// <summary>
    /// View-model for one row. Each field wraps a value, and a bound widget follows the wrapped
    /// value when it changes.
    /// </summary>
    public class VmItemProfit: VmBase
    {
        public VmString Icon=new VmString();
        public VmString TxtName=new VmString();
        public VmString TxtTips=new VmString();
        public VmString TxtVol=new VmString();
        public VmFloat Bar=new VmFloat();
        public VmString TxtBtn=new VmString();
        public VmString TxtPrecent=new VmString();
        public VmBtn BtnGo= new VmBtn();
        public VmFloat MyTimer= new VmFloat();
        public VmBool ShowBar=new VmBool();
        /// <summary>
        /// Expects a DataItem and fills only icon, name, description and the button label. Volume,
        /// bar amount and percent keep whatever values they already had.
        /// </summary>
        public override void SetItem(ItemBase val)
        {
            // Keeps the original item so the base view-model can still reach the data behind this
            // row.
            mItem = val;
            DataItem info = val as DataItem;
            Icon.Value = info.img_url;
            TxtName.Value = info.title;
            TxtTips.Value = info.description;
            // A fixed label for the button, not taken from the item data.
            TxtBtn.Value = "去养牛";
            // Hides the progress bar and percent text, since both are bound to this flag in
            // BindVm.
            ShowBar.Value = false;
        }
    }
    public class UiItemProfit : UIElement
    {
        public Button BtnGo;
        [SerializeField] public AsyncSpriteLoader Icon;
        [SerializeField] public Text TxtName;
        [SerializeField] public Text TxtTips;
        [SerializeField] public Text TxtVol;
        [SerializeField] public Image Bar;
        [SerializeField] public Text TxtBtn;
        [SerializeField] public Text TxtPrecent;
        private BindingSet<UiItemProfit, VmItemProfit> bindingSet;

        private void Awake()
        {
        }

        protected override  void OnBeforeDestroy()
        {
            
        }
        public override string ComponentName
        {
            get { return "UiItemTaskBase"; }
        }

        /// <summary>
        /// Builds a binding set against the given view-model, so it must be a VmItemProfit. Build
        /// has to come last, after every binding is declared.
        /// </summary>
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet(viewmode as VmItemProfit);
            bindingSet.Bind(TxtName).For(v => v.text).To(vm=>vm.TxtName.Value);
            bindingSet.Bind(TxtTips).For(v => v.text).To(vm=>vm.TxtTips.Value);
            bindingSet.Bind(TxtBtn).For(v => v.text).To(vm=>vm.TxtBtn.Value);
            bindingSet.Bind(TxtVol).For(v => v.text).To(vm=>vm.TxtVol.Value);
            bindingSet.Bind(TxtPrecent).For(v => v.text).To(vm=>vm.TxtPrecent.Value);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm=>vm.Icon.Value);
            bindingSet.Bind(Bar).For(v => v.fillAmount).To(vm=>vm.Bar.Value);
            // The button gets two bindings from one VmBtn: whether it can be pressed and the click
            // handler.
            bindingSet.Bind(BtnGo).For(v => v.interactable).To(vm=>vm.BtnGo.Interactable.Value);
            bindingSet.Bind(BtnGo).For(v => v.onClick).To(vm=>vm.BtnGo.OnBtn);
            // Toggles the bar's parent object, not the Image itself, so the bar's whole container
            // hides with it.
            bindingSet.Bind(Bar.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBar.Value);
            bindingSet.Bind(TxtPrecent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBar.Value);
            bindingSet.Build();
        }
    }
}
