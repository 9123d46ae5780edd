/*
 * Grassland panel whose two CUiList components take their item lists from VmGrassland's mList and
 * mListDaily through a binding set. It forces a layout rebuild of its layout transform one second
 * after opening and again on each EventUiListRefesh event.
 */
using QFramework.Example;
namespace QFramework.Example
{
	using UnityEngine.UI;
	using Loxodon.Framework.Binding;
	using UnityEngine;
	using QFramework;
	using CL;
	using Loxodon.Framework.Interactivity;
	public class UiGrasslandData : UIPanelData
	{
	}
	
	public class UiGrassland : UIPanel
	{
		public RectTransform layout;
		private Loxodon.Framework.Binding.Builder.BindingSet<UiGrassland, VmGrassland> bindingSet;
		public const string Name = "UiGrassland";
		[SerializeField] public CL.CUiList TaskDaily;
		[SerializeField] public UiItemTaskBase ItemTaskDaily;

		[SerializeField] public CL.CUiList TaskFeedCow;
		[SerializeField] public UiItemTaskBase ItemTaskGrass;
		private UiGrasslandData mPrivateData = null;
		/// <summary>
		/// Handle returned by the registration in OnInit; disposing it in OnClose stops further
		/// ResizeList calls from that event.
		/// </summary>
		private System.IDisposable mListRefesh;

		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiGrasslandData ?? new UiGrasslandData ();
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmGrassland>());
			bindingSet.Bind(TaskFeedCow).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(TaskDaily).For(v => v.ListVm).To(vm => vm.mListDaily.Value);

			bindingSet.Build();
			// Registered once per panel and released when the panel closes.
			mListRefesh = TypeEventSystem.Register<EventUiListRefesh>(_ => 
			{
				ResizeList();
			});
		}

		protected override void OnOpen (IUIData uiData  =null)
		{
			// Invoke finds ResizeList by name and runs it after one second, so renaming that
			// method silently stops this call without a compile error.
			Invoke("ResizeList", 1f);
		}
		
		private void ResizeList()
		{
			// Rebuilds the layout immediately rather than at the next layout pass, so size changes
			// from list updates take effect at once.
			LayoutRebuilder.ForceRebuildLayoutImmediate(layout);
		}
		protected override void OnShow ()
		{
		}
		
		protected override void OnHide ()
		{
		}

		protected override void OnClose ()
		{
			mListRefesh.Dispose();
		}

		protected override void ClearUIComponents()
		{
			TaskDaily = null;
			ItemTaskDaily = null;
			TaskFeedCow = null;
			ItemTaskGrass = null;
			mData = null;
		}


		public UiGrasslandData Data => mData;

		UiGrasslandData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiGrasslandData()); }
			set 
			{
				mUIData = value;
				mPrivateData = value; 
				
			}
		}
	}
}
