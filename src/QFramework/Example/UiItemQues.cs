/*
 * A list-item view for one help question: BindVm links its title text and check button to a
 * VmItemQues view model.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class UiItemQues : UIElement
    {
        [SerializeField] public Text TxtQuesTitle;
        
        BindingSet<UiItemQues, VmItemQues> bsQues;

        public Button BtnCheck;

        void Awake()
        {

        }

        protected override void OnBeforeDestroy()
        {

        }


        public override void BindVm(VmBase viewModel)
        {


            base.BindVm(viewModel);
            // The view model is cast with as, so a view model of any other type reaches the
            // binding set as null.
            bsQues = this.CreateBindingSet<UiItemQues, VmItemQues>(viewModel as VmItemQues);

            bsQues.Bind(TxtQuesTitle).For(v => v.text).To(vm => vm.TxtQuesTitle.Value);

            bsQues.Bind(BtnCheck).For(v => v.onClick).To(vm => vm.BtnCheck.DelOnBtn);
            bsQues.Build();

        }

        public void Clear()
        {

            // Only the title reference is cleared here; BtnCheck keeps its reference.
            TxtQuesTitle = null;
        }


        public override string ComponentName
        {
            get { return "UiItemQues"; }
        }
    }
}
