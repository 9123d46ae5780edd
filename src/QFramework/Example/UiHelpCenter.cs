/*
 * A help-center panel. On init it binds the question list and the service button to a VmHelpCenter
 * view model fetched from VmCenter. On teardown it drops its serialized references and its panel
 * data.
 */
using CL;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;


namespace QFramework.Example
{
	public class UiHelpCenterData : UIPanelData
	{
	}
	public class UiHelpCenter : UIPanel
	{
		public const string Name = "UiHelpCenter";

      	[SerializeField] public UiItemQues ItemQuesSet;

	    [SerializeField] public Button BtnService;

		public CUiList ListQues;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		private UiHelpCenterData mPrivateData;

		public UiHelpCenterData Data => mData;

		/// <summary>
		/// Reads lazily create an empty data object. Writes also store the value in mUIData, so
		/// after ClearUIComponents sets it to null, the next read of Data yields a fresh instance.
		/// </summary>
		private UiHelpCenterData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiHelpCenterData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		BindingSet<UiHelpCenter,VmHelpCenter> bsHelp;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiHelpCenterData ?? new UiHelpCenterData();

			// The view model is fetched from VmCenter rather than created from uiData; uiData is
			// only stored as panel data.
			bsHelp = this.CreateBindingSet<UiHelpCenter, VmHelpCenter>(VmCenter.GetVm<VmHelpCenter>());
	
			bsHelp.Bind(ListQues).For(v=>v.ListVm).To(vm=>vm.mList.Value);

            bsHelp.Bind(BtnService).For(v => v.onClick).To(vm => vm.BtnService.DelOnBtn);

			bsHelp.Build();


		}

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
		}

		protected override void OnHide()
		{
		}

		protected override void OnClose()
		{
		}

		protected override void ClearUIComponents()
		{
	
			ItemQuesSet = null;
			BtnService = null;

			mData = null;
		}
	}
}
