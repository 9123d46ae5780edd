/*
 * A list-item view for a task entry. BindVm binds its texts, icon, progress bar, go button and
 * visibility flags to a VmItemTaskBase. It also drives a once-per-second tick: the view model's
 * MyTimer value turns a repeating UpdateTiemr call on or off, and each tick raises mDelTime, which
 * is bound two-way to the view model's mDelUpdataTips.
 */
using CL;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine.Events;

namespace QFramework.Example
{
    public class UiItemTaskBase : UIElement
    {
        public Button BtnGo;
        BindingSet<UiItemTaskBase, VmItemTaskBase> bindingSet;
        public UnityEvent mDelTime;

        [SerializeField] public AsyncSpriteLoader Icon;
        [SerializeField] public Text TxtName;
        [SerializeField] public Text TxtTips;
        [SerializeField] public Text TxtVol;
        [SerializeField] public Image Bar;
        [SerializeField] public Text TxtBtn;
        [SerializeField] public Text TxtPrecent;

        void Awake()
        {
            
        }

        protected override void OnBeforeDestroy()
        {
        
        }
        
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemTaskBase, VmItemTaskBase>(viewmode as VmItemTaskBase);


            bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
            bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
            bindingSet.Bind(TxtBtn).For(v => v.text).To(vm => vm.TxtBtn.Value);
            bindingSet.Bind(TxtVol).For(v => v.text).To(vm => vm.TxtVol.Value);
            bindingSet.Bind(TxtPrecent).For(v => v.text).To(vm => vm.TxtPrecent.Value);

            bindingSet.Bind(Icon).For(v=>v.SpriteName).To(vm=>vm.Icon.Value);
            bindingSet.Bind(Bar).For(v=>v.fillAmount).To(vm=>vm.Bar.Value);

             bindingSet.Bind(BtnGo).For(v => v.interactable).To(vm => vm.BtnGo.Interactable.Value);
            bindingSet.Bind(BtnGo).For(v => v.onClick).To(vm => vm.BtnGo.DelOnBtn);

            // The bar's parent object and the percentage text both follow ShowBar, so the bar
            // group and its label appear and disappear together.
            bindingSet.Bind(Bar.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBar.Value);

            bindingSet.Bind(TxtPrecent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBar.Value);

            bindingSet.Bind(this).For(v=>v.MyTimer).To(vm=>vm.MyTimer.Value);
            // Links the mDelTime event to the view model's mDelUpdataTips in both directions;
            // UpdateTiemr raises mDelTime on each tick.
            bindingSet.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay();
            
            bindingSet.Build();
        }

        /// <summary>
        /// The getter always returns 0, so only writes matter. A positive value starts UpdateTiemr
        /// at once and then every second. The IsInvoking check stops repeated positive values, such
        /// as 30 then 29, from stacking a second repeat. Zero or a negative value stops the ticks.
        /// </summary>
        public float MyTimer 
        {
         set
            {
                
                if(value> 0)
                {
                    if(!IsInvoking("UpdateTiemr"))
                        InvokeRepeating("UpdateTiemr", 0, 1f);
                }
                else 
                {
                    CancelInvoke("UpdateTiemr");
                }
            }   
            
            get
            {
                return 0;
            }
        }

        protected void UpdateTiemr() 
        {
            mDelTime.Invoke();
        }

        /// <summary>
        /// Clear nulls the bound widgets, so BindVm must not run again afterwards, because it
        /// dereferences Bar.transform.
        /// </summary>
        public void Clear()
        {
            Icon = null;
            TxtName = null;
            TxtTips = null;
            TxtVol = null;
            Bar = null;
            TxtBtn = null;
            TxtPrecent = null;
        }

        public override string ComponentName
        {
            get { return "UiItemTaskBase"; }
        }
    }
}
