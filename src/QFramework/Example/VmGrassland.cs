/*
 * Holds the daily and feed-cow task lists. UpdateByVmItem pushes a changed DataItem into every
 * item view model in either list whose id matches, so a task in both lists is refreshed in both.
 */
using QFramework;
using UnityEngine;
namespace QFramework.Example
{
	public class VmGrassland : VmBase
	{
		//任务列表
		public VmList mListDaily = new VmList();
		public VmList mList = new VmList();
		public void UpdateByVmItem(DataItem item)
		{
			foreach (VmBase vm0 in mListDaily.Value)
			{
				DataItem data = vm0.mItem as DataItem;
				if (item.id == data.id)
				{
					vm0.SetItem(item);
				}
			}
			foreach (VmBase vm0 in mList.Value)
			{
				DataItem data = vm0.mItem as DataItem;
				if (item.id == data.id)
				{
					vm0.SetItem(item);
				}
			}
		}
	}
}
