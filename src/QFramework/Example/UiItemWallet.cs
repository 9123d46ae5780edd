/*
 * A list item for one withdrawal option. BindVm binds its amount text, its first-time marker and
 * its selection toggle to a VmItemWallet, then builds the binding set. Clear drops the text and
 * marker references.
 */
using Loxodon.Framework.Binding;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Toggle = UnityEngine.UI.Toggle;

namespace QFramework.Example
{
public class UiItemWallet : UIElement
{
	[SerializeField] public Text TxtMoney;
	[SerializeField] public RectTransform FirstMark;
	public Toggle Tog;

	void Awake()
	{
		
	} 

	protected override void OnBeforeDestroy()
	{

	}

	Loxodon.Framework.Binding.Builder.BindingSet<UiItemWallet, VmItemWallet> bindingSet;
	public override void BindVm(VmBase viewmode)
	{
		base.BindVm(viewmode);
		bindingSet=this.CreateBindingSet<UiItemWallet, VmItemWallet>(viewmode as VmItemWallet);
		bindingSet.Bind (TxtMoney).For(v => v.text).To(vm => vm.TxtMoney.Value);
		bindingSet.Bind (FirstMark.gameObject).For(v => v.activeSelf).To(vm => vm.IsOnce.Value);
		// Passing onValueChanged as the update event makes this binding two-way, so clicking the
		// toggle writes IsSelect back to the view model.
		bindingSet.Bind (Tog).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.IsSelect.Value);
		bindingSet.Build();
	}
	public override string ComponentName => "UiItemWallet";

	public void Clear()
	{
		TxtMoney = null;
		FirstMark = null;
	}
}
}
