/*
 * Shows a bucket's number and capacity with a selection toggle, all driven by a view-model. BindVm
 * binds the two texts one way to the view-model strings, binds the toggle state both ways, and
 * sends toggle changes to the view-model's handler before building the set.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class Bucket:UIElement
	{
		BindingSet<Bucket, VmBucket> bindingSet;
		public Text TxtNum;
		public Text TxtVol;
		public Toggle TogBucket;
		void Awake()
		{
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<Bucket, VmBucket>(viewmode as VmBucket);
			bindingSet.Bind(TxtNum).For(v=>v.text).To(vm=>vm.TxtNum.Value);
			bindingSet.Bind(TxtVol).For(v=>v.text).To(vm=>vm.TxtCapacity.Value);
			bindingSet.Bind(TogBucket).For(v=>v.isOn,v=>v.onValueChanged).To(vm=>vm.IsOn.Value).TwoWay();
			bindingSet.Bind(TogBucket).For(v=>v.onValueChanged).To(vm=>vm.DelOnValueChange);
			bindingSet.Build();
		}

		public void Clear()
		{
		}

		public override string ComponentName
		{
			get { return "Bucket"; }
		}
	}
}
