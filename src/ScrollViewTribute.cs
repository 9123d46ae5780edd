/*
 * Scroll view that, when a drag ends at the bottom with VmTribute.page below MaxPage, increments
 * the page and calls UiCenter.ShowTributeFriend for the current type to load more. Base drag
 * handling runs in every branch.
 */
using QFramework;
using QFramework.Example;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollViewTribute : UnityEngine.UI.ScrollRect
{
    public override void OnEndDrag(PointerEventData eventData)
    {
        if (this.verticalNormalizedPosition < 0.001f)
        {
            VmTribute vm = VmCenter.GetVm<VmTribute>();
            if (vm.page>=vm.MaxPage)
            {
                base.OnEndDrag(eventData);
                return;
            }
            base.OnEndDrag(eventData);
            vm.page++;
            AddPage();
        }
        else
        {
            base.OnEndDrag(eventData);
        }
    }
    void AddPage()
    {
        UiCenter.ShowTributeFriend(VmCenter.GetVm<VmTribute>().type,2);
    }
}
