/*
 * Displays one ranking row: BindVm casts the given view model to VmItemRank and binds the icon
 * loader and the three text fields to its string values, so the view follows whatever
 * VmItemRank.SetItem writes.
 */
using Loxodon.Framework.Binding;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

public class UiItemRank : UIElement
{
    private Loxodon.Framework.Binding.Builder.BindingSet<UiItemRank, VmItemRank> bindingSet;
    public CL.AsyncSpriteLoader Icon;
    public Text TxtIndex;
    public Text TxtName;
    public Text TxtVol;

    private void Awake()
    {
    }

    protected override void OnBeforeDestroy()
    {
    }

    public override string ComponentName
    {
        get
        {
            return "UiItemRank";
        }
    }

    public override void BindVm(VmBase viewmode)
    {
        base.BindVm(viewmode);
        bindingSet = this.CreateBindingSet(viewmode as VmItemRank);
        bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.IconSprite.Value);
        bindingSet.Bind(TxtIndex).For(v => v.text).To(vm => vm.TxtIndex.Value);
        bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
        bindingSet.Bind(TxtVol).For(v => v.text).To(vm => vm.TxtVol.Value);
        // Build applies the four Bind declarations above; none of them takes effect until this
        // call.
        bindingSet.Build();
    }
}
