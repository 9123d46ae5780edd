/*
 * Scroll view that pages in coin, power or forage log entries. OnEndDrag increments the
 * VmDetailsCoin page before AddPage runs, so the request carries the new number: page 1 becomes a
 * request for page=2. AddPage picks the endpoint and the shared DataMng list by vm.type, appends
 * the returned entries, rebinds the list view and stays at the bottom; a failed request rolls the
 * page back.
 */
using System.Collections.Generic;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Loads the next log page when a drag ends at the bottom, until page reaches MaxPage.
/// </summary>
public class MyRollScrollView : UnityEngine.UI.ScrollRect
{
    public override void OnEndDrag(PointerEventData eventData)
    {
        // A normalized position of 0 is the bottom; the small threshold absorbs float imprecision.
        if (this.verticalNormalizedPosition < 0.001f)
        {
            VmDetailsCoin vm = VmCenter.GetVm<VmDetailsCoin>();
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
        
        VmDetailsCoin vm = VmCenter.GetVm<VmDetailsCoin>();
        string args =string.Format("page={0}&pagesize={1}&pnum={2}",vm.page,vm.size,0);
        Debug.LogError(args);
        List<ItemLogCoin> list = new List<ItemLogCoin>();
        string url = "profit/get_coinlog";
        // With a type outside 0 to 2, the URL stays the coin log and entries go into the fresh
        // local list, so the view shows only this page.
        switch (vm.type)
        {
            case 0:
                url = "profit/get_coinlog";
                list = MonoSingleton<DataMng>.Instance.ListLogCoin;
                vm.TxtTitle.Value = "牛币";
                break;
            case 1:
                url = "profit/get_powerlog";
                list = MonoSingleton<DataMng>.Instance.ListLogRate;
                vm.TxtTitle.Value = "牛气值";
                break;
            case 2:
                url = "profit/get_foragelog";
                list = MonoSingleton<DataMng>.Instance.ListLogGrass;
                vm.TxtTitle.Value = "草料";
                break;
        }
        InfoLogCoin info =
            await Singleton<WebUtil>.Instance.RequestPost<InfoLogCoin>(url,
                args);
        if (info.success)
        {
            vm.MaxPage = info.data.allpage;
            list.AddRange(info.data.list);
            vm.mList.SetListItem<ItemLogCoin, VmItemDetailsCoin>(list);
            verticalNormalizedPosition = 0;
        }
        else
        {
            // The page was not loaded, so the next drag asks for it again.
            vm.page--;
        }
    }
}
