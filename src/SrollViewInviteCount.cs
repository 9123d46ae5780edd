/*
 * Scroll view that, when a drag ends at the bottom with VmInviteCount.page below MaxPage,
 * increments the page and requests more invite bonus data through WebCenter.ReqBonusInviteFriend
 * for the current type. Base drag handling runs in every branch.
 */
using QFramework.Example;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SrollViewInviteCount : UnityEngine.UI.ScrollRect
{
    public override void OnEndDrag(PointerEventData eventData)
    {
        if (this.verticalNormalizedPosition < 0.001f)
        {
            VmInviteCount vm = VmCenter.GetVm<VmInviteCount>();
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
        WebCenter.ReqBonusInviteFriend(VmCenter.GetVm<VmInviteCount>().type
            , true, false);
    }
}
