/*
 * Binds one task row's widgets to a VmItemTaskSpeed view model. BindVm runs the base binding and
 * creates a binding set. It then maps each shown text, the icon's sprite name, the bar's fill
 * amount, and the button's interactable flag and click event to the matching view-model values,
 * and finally builds the set.
 */
using CL;
using GameFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

public class UiItemTaskSpeed : UIElement
{
    //绑定的UI控件
    public AsyncSpriteLoader Icon;
    public Text TxtName;
    public Text TxtTips;
    public Text TxtVol;
    public Image Bar;
    public Text TxtBtn;
    public Text TxtPrecent;
    public Button BtnGo;
    private BindingSet<UiItemTaskSpeed, VmItemTaskSpeed> bindingSet;
    public override string ComponentName => "UiItemTaskBase";
    public override void BindVm(VmBase viewmode)
    {
        base.BindVm(viewmode);
        bindingSet = this.CreateBindingSet<UiItemTaskSpeed, VmItemTaskSpeed>(viewmode as VmItemTaskSpeed);
        bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
        bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
        bindingSet.Bind(TxtBtn).For(v => v.text).To(vm => vm.TxtBtn.Value);
        bindingSet.Bind(TxtPrecent).For(v => v.text).To(vm => vm.TxtPrecent.Value);
        bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
        bindingSet.Bind(Bar).For(v => v.fillAmount).To(vm => vm.Bar.Value);
        bindingSet.Bind(BtnGo).For(v => v.interactable).To(vm => vm.BtnGo.Interactable.Value);
        bindingSet.Bind(BtnGo).For(v => v.onClick).To(vm => vm.BtnGo.OnBtn);
        // ShowBar drives two objects at once: the bar's parent, so the bar's backing hides with
        // it, and the percent text.
        bindingSet.Bind(Bar.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBar.Value);
        bindingSet.Bind(TxtPrecent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBar.Value);
        // None of the bindings declared above take effect until Build runs, so any new binding
        // must be added before this call.
        bindingSet.Build();
    }
}
