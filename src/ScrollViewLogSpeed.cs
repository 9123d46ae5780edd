/*
 * Scroll view that pages in power log entries when a drag ends at the bottom and
 * VmDetailsSpeed.page is below MaxPage. The page is incremented before AddPage, which posts for
 * that page, appends the results to DataMng.ListLogSpeed and rebinds the whole list; a failed
 * request rolls the page back.
 */
using System.Collections.Generic;
using QFramework;
using QFramework.Example;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollViewLogSpeed : ScrollRect
{
    public override void OnEndDrag(PointerEventData eventData)
    {
        if (verticalNormalizedPosition < 0.001f)
        {
            VmDetailsSpeed vm = VmCenter.GetVm<VmDetailsSpeed>();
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
    async void AddPage()
    {
        VmDetailsSpeed vm = VmCenter.GetVm<VmDetailsSpeed>();
        string args =string.Format("page={0}&pagesize={1}&pnum={2}",vm.page,vm.size,0);
        InfoLogSpeed info =
            await Singleton<WebUtil>.Instance.RequestPost<InfoLogSpeed>("profit/get_powerlog",
                args);
        if (info.success)
        {
            // MaxPage is not updated from the response here, so it keeps whatever value the view
            // model already holds.
            MonoSingleton<DataMng>.Instance.ListLogSpeed.AddRange(info.data.list);
            vm.mList.SetListItem<ItemLogSpeed, VmItemDetailsSpeed>(MonoSingleton<DataMng>.Instance.ListLogSpeed);
            verticalNormalizedPosition = 0;
        }
        else
        {
            // The page was not loaded, so the next drag asks for it again.
            vm.page--;
        }
    }
}
