/*
 * A view-model for a back button. A click calls Navigation.Pop and then re-enables BtnBack, so the
 * button accepts later clicks.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Observables;

namespace QFramework.Example
{
	public class VmNavigation : VmBase
	{
		public VmBtn BtnBack = new VmBtn();

		public VmNavigation()
        {
			BtnBack.DelOnBtn = () => { 
					Navigation.Pop();
					BtnBack.SetEnable(true);
};
		}
		
	}
}
