/*
 * Scroll view that, when a drag ends at the bottom and VmFriends.page is below MaxPage, increments
 * the page and asks UiCenter.ShowFriends to load more for the current type. At page 3 with MaxPage
 * 3, nothing loads.
 */
using QFramework;
using QFramework.Example;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollViewFriends : UnityEngine.UI.ScrollRect
{
    public override void OnEndDrag(PointerEventData eventData)
    {
        if (this.verticalNormalizedPosition < 0.001f)
        {
            VmFriends vm = VmCenter.GetVm<VmFriends>();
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
        VmFriends vm = VmCenter.GetVm<VmFriends>();
        Singleton<UiCenter>.Instance.ShowFriends(vm.type, 2);
    }
}
