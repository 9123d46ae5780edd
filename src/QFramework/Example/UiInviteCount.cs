/*
 * Shows the invite count panel by binding its toggles, tip button, count texts, empty-state image
 * and list to a VmInviteCount view model obtained from VmCenter. OnInit stores the panel data and
 * builds every binding in one set. The other lifecycle hooks and ProcessMsg do nothing, and
 * ClearUIComponents drops the serialized references and the data.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy.Targets;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Toggle = UnityEngine.UI.Toggle;

namespace QFramework.Example
{
	public class UiInviteCount : UIPanel
	{
		private BindingSet<UiInviteCount, VmInviteCount> bindingSet;
		public const string Name = "UiInviteCount";

		[SerializeField] public Button BtnTips;
		[SerializeField] public Text TxtTips;
		[SerializeField] public Toggle Toggle01;
		[SerializeField] public Text TxtNumGood;
		[SerializeField] public Toggle Toggle02;
		[SerializeField] public Toggle Toggle03;
		[SerializeField] public Text TxtNumBad;
		[SerializeField] public Image NoData;
		public CL.CUiList UiList;
		[SerializeField] public UiItemFriendSatate ItemFriendState;

		private UiInviteCountData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or differently typed uiData falls back to a fresh empty data object;
			// assigning through mData also updates the base mUIData.
			mData = uiData as UiInviteCountData ?? new UiInviteCountData();
			bindingSet = this.CreateBindingSet<UiInviteCount, VmInviteCount>(VmCenter.GetVm<VmInviteCount>());
			// Bindings only take effect once Build runs at the end of this method, so any new Bind
			// call must go before it.
			bindingSet.Bind(NoData.gameObject).For(v => v.activeSelf).To(vm => vm.GoNoData.Value) ;
			bindingSet.Bind(TxtNumGood).For(v => v.text).To(vm => vm.TxtGood.Value) ;
			bindingSet.Bind(TxtNumBad).For(v => v.text).To(vm => vm.TxtBad.Value) ;
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value) ;
			bindingSet.Bind(BtnTips).For(v => v.interactable).To(vm => vm.BtnDetails.Interactable.Value);
			bindingSet.Bind(BtnTips).For(v => v.onClick).To(vm => vm.BtnDetails.OnBtn) ;
			bindingSet.Bind(Toggle01).For(v => v.onValueChanged).To(vm => vm.TogOne.OnTog) ;
			bindingSet.Bind(Toggle02).For(v => v.onValueChanged).To(vm => vm.TogTwo.OnTog) ;
			bindingSet.Bind(Toggle03).For(v => v.onValueChanged).To(vm => vm.TogThree.OnTog) ;
			// Each toggle is bound twice: its onValueChanged event calls the view model's OnTog,
			// and isOn syncs both ways with Interactable.Value, with onValueChanged as the change
			// signal.
			bindingSet.Bind(Toggle01).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogOne.Interactable.Value).TwoWay();
			bindingSet.Bind(Toggle02).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogTwo.Interactable.Value).TwoWay();
			bindingSet.Bind(Toggle03).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogThree.Interactable.Value).TwoWay();
			bindingSet.Bind(UiList).For(v => v.ListVm).To(vm => vm.mList.Value) ;
			bindingSet.Bind(UiList).For(v => v.Move2End).To(vm => vm.mList.Move2End.Value) ;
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
			BtnTips = null;
			TxtTips = null;
			Toggle01 = null;
			TxtNumGood = null;
			Toggle02 = null;
			Toggle03 = null;
			TxtNumBad = null;
			NoData = null;
			ItemFriendState = null;
			mData = null;
		}

		public UiInviteCountData Data => mData;
	
		/// <summary>
		/// Reads lazily create an empty UiInviteCountData, so Data never returns null, even after
		/// ClearUIComponents sets it to null.
		/// </summary>
		UiInviteCountData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiInviteCountData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
