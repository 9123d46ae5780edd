/*
 * Bonus panel that mirrors the VmBonus view model obtained from VmCenter. OnInit binds section
 * visibility, every text label, the progress slider and three button clicks, then activates them
 * with a single Build call. The other lifecycle hooks are empty, so updates reach the panel only
 * through the view model's properties. ClearUIComponents drops the serialized references and the
 * panel data.
 */
using System;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QF.Res;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{

	public class UiBonusData : UIPanelData
	{
	}
	// Generate Id:883ce98a-0ef7-4002-828e-d032f34b9ae7
	public class UiBonus : UIPanel
	{
		/// <summary>
		/// Kept as a field so the panel holds a reference to the bindings built in OnInit.
		/// </summary>
		private BindingSet<UiBonus, VmBonus> bindingSet;
		public const string Name = "UiBonus";
		
		[SerializeField] public RectTransform LeftAndRight;
		[SerializeField] public Text TxtRate;
		[SerializeField] public Text LabMine;
		[SerializeField] public Text TxtBonusMine;
		[SerializeField] public RectTransform Middle;
		[SerializeField] public Text TxtTipsEnd;
		[SerializeField] public Text TxtTipsRate;
		[SerializeField] public Text TxtBonusToday;
		[SerializeField] public Button BtnRulesDetails;
		[SerializeField] public Text TxtMyMan;
		[SerializeField] public Button BtnMyFriend;
		[SerializeField] public Text TxtLvCur;
		[SerializeField] public Text TxtBonusLvCur;
		[SerializeField] public Text TxtLvNext;
		[SerializeField] public Text TxtBonusLvNext;
		[SerializeField] public Slider Slider;
		[SerializeField] public Text TxtLeft;
		[SerializeField] public Button BtnGoInviteFriends;
		
		private UiBonusData mPrivateData = null;
		
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to a new UiBonusData when the argument is null or of another type.
			mData = uiData as UiBonusData ?? new UiBonusData();
			bindingSet = this.CreateBindingSet<UiBonus, VmBonus>(VmCenter.GetVm<VmBonus>());
			// Middle and LeftAndRight are shown or hidden through their GameObjects' activeSelf,
			// driven by the GoMiddle and GoLeftARight bools.
			bindingSet.Bind( Middle.gameObject).For(v => v.activeSelf).To(vm => vm.GoMiddle.Value);
			bindingSet.Bind( LeftAndRight.gameObject).For(v => v.activeSelf).To(vm => vm.GoLeftARight.Value);
			bindingSet.Bind( TxtBonusToday).For(v => v.text).To(vm => vm.TxtBonusToday.Value);
			bindingSet.Bind( TxtLvCur).For(v => v.text).To(vm => vm.TxtLvCur.Value);
			bindingSet.Bind( TxtBonusLvCur).For(v => v.text).To(vm => vm.TxtBonusLvCur.Value);
			bindingSet.Bind( TxtLvNext).For(v => v.text).To(vm => vm.TxtLvNext.Value);
			bindingSet.Bind( TxtBonusLvNext).For(v => v.text).To(vm => vm.TxtBonusLvNext.Value);
			bindingSet.Bind( TxtBonusMine).For(v => v.text).To(vm => vm.TxtBonusMine.Value);
			bindingSet.Bind( TxtTipsEnd).For(v => v.text).To(vm => vm.TxtTipsEnd.Value);
			bindingSet.Bind( TxtTipsRate).For(v => v.text).To(vm => vm.TxtTipsRate.Value);
			bindingSet.Bind( TxtMyMan).For(v => v.text).To(vm => vm.TxtMyMan.Value);
			// Field and property names differ here: TxtRate shows TxtTodayRate, and LabMine shows
			// TxtLabMyBonus.
			bindingSet.Bind( TxtRate).For(v => v.text).To(vm => vm.TxtTodayRate.Value);
			bindingSet.Bind( LabMine).For(v => v.text).To(vm => vm.TxtLabMyBonus.Value);
			// Click bindings target each VmBtn's OnBtn; VmBonus sets the matching DelOnBtn
			// handlers in its constructor.
			bindingSet.Bind( BtnRulesDetails).For( v => v.onClick).To( vm => vm.BtnRulesDetails.OnBtn);
			bindingSet.Bind( BtnMyFriend).For( v => v.onClick).To( vm => vm.BtnMyFriend.OnBtn);
			bindingSet.Bind( BtnGoInviteFriends).For( v => v.onClick).To( vm => vm.BtnGoInviteFriends.OnBtn);
			// The slider value follows the float mPrecent.
			bindingSet.Bind( Slider).For(v => v.value).To(vm => vm.mPrecent.Value);
			bindingSet.Bind( TxtLeft).For(v => v.text).To(vm => vm.TxtLeft.Value);
			// Activates all the bindings declared above.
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
			LeftAndRight = null;
			
			TxtRate = null;
			
			LabMine = null;
			
			TxtBonusMine = null;
			
			Middle = null;
			
			TxtTipsEnd = null;
			
			TxtTipsRate = null;
			
			TxtBonusToday = null;
			
			BtnRulesDetails = null;
			
			TxtMyMan = null;
			
			BtnMyFriend = null;
			
			TxtLvCur = null;
			
			TxtBonusLvCur = null;
			
			TxtLvNext = null;
			
			TxtBonusLvNext = null;
			
			Slider = null;
			
			TxtLeft = null;
			
			BtnGoInviteFriends = null;
			
			// Assigning through the mData setter sets both the local cache and the base mUIData to
			// null; the getter recreates an empty instance on the next read.
			mData = null;
		}
		
		public UiBonusData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiBonusData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiBonusData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
