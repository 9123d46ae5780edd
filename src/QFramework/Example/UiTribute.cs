/*
 * The tribute panel. OnInit stores the panel data and binds every widget to the shared VmTribute
 * returned by VmCenter. Those widgets cover the level, capacity and milk texts, the friend list,
 * the empty-state image, the upgrade, collect and tips buttons, and two toggles. After that the
 * panel reacts only through those bindings, so OnOpen, OnShow, OnHide and OnClose do nothing.
 * ClearUIComponents drops the widget references and the data. Data stays readable afterwards
 * because the mData getter builds a fresh UiTributeData whenever the backing field is null.
 */
using System;
using CL;
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Newtonsoft.Json;
using QFramework;
using QFramework.Example;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace QFramework.Example
{
	public class UiTribute : UIPanel
	{
		[SerializeField]
		public Text      TxtLv;
		[SerializeField]
		public Text      TxtMilk;
		public CUiList   ListFriend;
		[SerializeField]
		public Button    BtnTipsCollect;
		[SerializeField]
		public Toggle    TogOne;
		[SerializeField]
		public Toggle    TogTwo;
		[SerializeField]
		public Text      TxtTips;
		[SerializeField]
		public Image     NoData;
		[SerializeField]
		public UiItemFriendTribute ItemFriendTribute;
		[SerializeField]
		public Text                       TxtVol;
		[SerializeField]
		public Button                     BtnCollect;
		[SerializeField]
		public Button                     BtnUpgrade;
		
		private BindingSet<UiTribute, VmTribute> bindingSet;
		
		
		public const string Name = "UiTribute";
		
		private UiTributeData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			// A missing argument, or one of another type, falls back to a default UiTributeData,
			// so mData is never set from a failed cast.
			mData = uiData as UiTributeData ?? new UiTributeData();
			
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmTribute>());
			bindingSet.Bind(NoData.gameObject).For(v => v.activeSelf).To(vm => vm.GoNoData.Value);
			bindingSet.Bind(BtnUpgrade.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnUpgrade.Value);

			bindingSet.Bind(ListFriend).For(v => v.ListVm).To(vm => vm.mListTribute.Value);
			// ListFriend has two bindings: one for the list contents and one for the list's
			// Move2End flag.
			bindingSet.Bind(ListFriend).For(v => v.Move2End).To(vm => vm.mListTribute.Move2End.Value);
			bindingSet.Bind(TxtLv).For(v => v.text).To(vm => vm.user_level.Value);
			bindingSet.Bind(TxtVol).For(v => v.text).To(vm => vm.current_capacity.Value);
			bindingSet.Bind(TxtMilk).For(v => v.text).To(vm => vm.TxtMilk.Value);
			bindingSet.Bind(BtnUpgrade).For(v => v.onClick).To(vm => vm.BtnUpgrade.OnBtn);
			bindingSet.Bind(BtnCollect).For(v => v.onClick).To(vm => vm.BtnCollect.OnBtn);
			// The collect button and the tips collect button both run the same command,
			// BtnCollect.OnBtn.
			bindingSet.Bind(BtnTipsCollect).For(v => v.onClick).To(vm => vm.BtnCollect.OnBtn);
			bindingSet.Bind(TogOne).For(v => v.onValueChanged).To(vm => vm.TogOne.OnTogIndex);
			// Each toggle is bound twice. A value change calls OnTogIndex, and a two-way binding
			// keeps isOn in step with Interactable.Value. Changing either side updates the other.
			bindingSet.Bind(TogOne).For(v => v.isOn,v => v.onValueChanged).To(vm => vm.TogOne.Interactable.Value).TwoWay();
			bindingSet.Bind(TogTwo).For(v => v.onValueChanged).To(vm => vm.TogTwo.OnTogIndex);
			bindingSet.Bind(TogTwo).For(v => v.isOn,v => v.onValueChanged).To(vm => vm.TogTwo.Interactable.Value).TwoWay();
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			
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
			TxtLv        = null;
			TxtMilk      = null;
			BtnTipsCollect = null;
			TogOne         = null;
			TogTwo         = null;
			TxtTips = null;
			NoData = null;
			ItemFriendTribute = null;
			TxtVol = null;
			BtnCollect = null;
			BtnUpgrade = null;
			// This assignment goes through the setter, so it clears both mUIData and mPrivateData.
			mData        = null;
		}
		
		public UiTributeData Data { get { return mData; } }
		private UiTributeData mData
		{
			get
			{
				// The default is created on first read and then kept. For example, after
				// ClearUIComponents the next read of Data returns a new empty UiTributeData, not
				// null.
				return mPrivateData ?? (mPrivateData = new UiTributeData());
			}
			set
			{
				// The value is written to both the base class's mUIData and the local cache, so
				// the two stay in step.
				mUIData      = value;
				mPrivateData = value;
			}
		}
	}
}
