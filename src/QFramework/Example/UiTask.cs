/*
 * Defines a task-list view model and the panel that shows it. VmTask holds the list value and a
 * close button whose click hides UiTask through UIKit. OnInit binds the panel's close button and
 * CUiList to the instance VmCenter.GetVm returns.
 */
namespace QFramework.Example
{
	using Loxodon.Framework.Binding;
	using Loxodon.Framework.Binding.Builder;
	using UnityEngine;
	using UnityEngine.UI;
	using CL;
	using System.Linq.Expressions;
	public class VmTask:VmBase
	{
		public VmList mList = new VmList();

		public VmBtn BtnClose = new VmBtn();
		public VmTask()
		{
			// Assigned in the constructor, so every VmTask instance gets this close action before
			// any binding runs.
			BtnClose.DelOnBtn = () =>
			{
				UIKit.HidePanel<UiTask>();
			};
		}
	}
	public class UiTaskData : UIPanelData
	{
	}
	public class UiTask : UIPanel
	{
		public CUiList ListTask;
		BindingSet<UiTask,VmTask>  bindingSet;

		public const string Name = "UiTask";
		
		[SerializeField] public Button BtnClose;
		[SerializeField] public UiItemTask ItemTask;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiTaskData ?? new UiTaskData();
			bindingSet= this.CreateBindingSet<UiTask, VmTask>(VmCenter.GetVm<VmTask>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// Passes the view model's mList value to the list widget's ListVm, which then supplies
			// the rows.
			bindingSet.Bind(ListTask).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Build();
		}
		
		protected override void OnOpen(IUIData uiData =null)
		{
		}
		
		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
		}

		protected override void OnClose ()
		{
		}

		protected override void ClearUIComponents ()
		{
			
			BtnClose = null;
			ItemTask = null;
			
			mData = null;
		}
		
		public UiTaskData Data => mData;

		UiTaskData mData
		{
			// Lazily recreates empty data if nothing was assigned or it was cleared.
			get { return mPrivateData ?? (mPrivateData = new UiTaskData()); }
			set { mUIData = value; mPrivateData = value; }
		}

		UiTaskData mPrivateData = null;
	}
}
