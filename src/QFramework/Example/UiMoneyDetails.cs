/*
 * Shows a money-details list. OnInit binds the CUiList's ListVm to the mList value of the shared
 * VmMoneyDetails, so list contents come entirely from that view model. Panel data uses the same
 * lazily created mData pattern as the other panels.
 */
using Loxodon.Framework.Binding;
using System.Collections.Generic;
using GameFramework;
using GameFramework.Event;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;

namespace QFramework.Example
{
	public class UiMoneyDetailsData : UIPanelData
	{
	}
	public class UiMoneyDetails : UIPanel
	{
		public const string Name = "UiMoneyDetails";

		[UnityEngine.SerializeField] public UiItemMoneyDetails ItemMoneyDetails;
		public CL.CUiList List;
		private UiMoneyDetailsData mPrivateData;
		Loxodon.Framework.Binding.Builder.BindingSet<UiMoneyDetails, VmMoneyDetails> bindingSet;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			// A missing or mismatched uiData falls back to a new empty UiMoneyDetailsData.
			mData = uiData as UiMoneyDetailsData ?? new UiMoneyDetailsData();

			bindingSet = this.CreateBindingSet<UiMoneyDetails, VmMoneyDetails>(VmCenter.GetVm<VmMoneyDetails>());

			// The list reads its items from vm.mList.Value; replacing that value changes what the
			// list displays.
			bindingSet.Bind(List).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Build();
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
			ItemMoneyDetails = null;
			// This goes through the setter, nulling mUIData too; the next Data read allocates a
			// new instance.
			mData = null;
		}

		public UiMoneyDetailsData Data => mData;
		
		UiMoneyDetailsData mData
		{
			get
			{
				// Data never returns null, because an empty instance is created on first read.
				return mPrivateData ?? (mPrivateData = new UiMoneyDetailsData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
