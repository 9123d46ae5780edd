/*
 * Shows one lucky-draw item's icon: VmItemDraw copies the item's thumb into UrlIcon, and BindVm on
 * UiItemDraw binds that value to the Icon loader's SpriteName, so the icon follows UrlIcon once
 * the view model has been set.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    //备注-UiItemDraw幸运抽奖Item
    public class VmItemDraw : VmBase
    {
        public VmString UrlIcon = new VmString();//图标

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            // SetItem expects an ItemLuckDraw, because for any other ItemBase the as-cast gives
            // null before thumb is read.
            var item = val as ItemLuckDraw;
            UrlIcon.Value = item.thumb;
        }
    }

    public class UiItemDraw : UIElement
    {
        public AsyncSpriteLoader Icon;//图标
        private BindingSet<UiItemDraw, VmItemDraw> bindingSet;

        private void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemDraw, VmItemDraw>(viewmode as VmItemDraw);

            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.UrlIcon.Value);
            bindingSet.Build();
        }

        public void Clear()
        {
        }

        public override string ComponentName => "UiItemDraw";
    }
}
