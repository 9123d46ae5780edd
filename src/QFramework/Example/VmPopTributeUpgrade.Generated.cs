/*
 * Holds the texts and two buttons of the upgrade popup. Upgrade hands its own button to
 * ModelUser.Instance.AsyncTributeUpgrade. Close hides UiPopTributeUpgrade and re-enables its
 * button straight away.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Observables;

namespace QFramework.Example
{
	public class VmPopTributeUpgrade : VmBase
	{
		public VmString TxtInfoCur = new VmString();
		public VmString TxtInfoNext = new VmString();
		public VmString TxtCost = new VmString();
		public VmBtn BtnUpgrade = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmPopTributeUpgrade()
        {
			BtnUpgrade.DelOnBtn = () => {
				// BtnUpgrade is not re-enabled in this handler. The button is passed on to
				// AsyncTributeUpgrade instead.
				ModelUser.Instance.AsyncTributeUpgrade(BtnUpgrade);
			};
			BtnClose.DelOnBtn = () => {
				UIKit.HidePanel<UiPopTributeUpgrade>();
				BtnClose.SetEnable(true);
			};
		}
	}
}
