/*
 * Supplies the list value that UiMoneyDetails binds to its list.
 */
using UnityEngine;

namespace QFramework.Example
{
	public class VmMoneyDetails : VmBase
	{
		public VmList mList = new VmList();
	}
}
