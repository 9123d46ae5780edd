/*
 * Declares the invite info panel and its empty data type. The panel wires five buttons to
 * view-model commands and five texts to view-model strings on a VmInviteInfo taken from VmCenter.
 * OnInit stores the panel data, then UiBinding creates, fills and builds the binding set. The
 * remaining lifecycle hooks are empty, and ClearUIComponents releases the serialized references
 * and the data.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy.Targets;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Holds no fields; it only gives this panel a typed data class.
	/// </summary>
	public class UiInviteInfoData : UIPanelData
	{
		public UiInviteInfoData()
		{
		}
	}
	public class UiInviteInfo : UIPanel
	{
		private BindingSet<UiInviteInfo, VmInviteInfo> bsInfo;
		public const string Name = "UiInviteInfo";

		[SerializeField] public Text TxtInviteCode;
		[SerializeField] public Button BtnCopyCode;
		[SerializeField] public Button BtnFirstLv;
		[SerializeField] public Text TxtFirstNum;
		[SerializeField] public Button BtnSecondLv;
		[SerializeField] public Text TxtSecondNum;
		[SerializeField] public Text TxtRuleTitle;
		[SerializeField] public Text TxtRuleDetail;
		[SerializeField] public Button BtnInvite;
		[SerializeField] public Button BtnMyInviter;
		private UiInviteInfoData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Null or wrong-typed input yields a new empty UiInviteInfoData; the mData setter
			// stores it in both mUIData and mPrivateData.
			mData = uiData as UiInviteInfoData ?? new UiInviteInfoData();
			UiBinding();
		
		}
		private void UiBinding()
		{
			// Button bindings forward clicks to each command's OnBtn, and text bindings push
			// string values to the labels. Nothing is live until Build runs below.
			bsInfo = this.CreateBindingSet<UiInviteInfo, VmInviteInfo>(VmCenter.GetVm<VmInviteInfo>());
			bsInfo.Bind(BtnCopyCode).For(v => v.onClick).To(vm => vm.BtnCopyCode.OnBtn);
			bsInfo.Bind(BtnFirstLv).For(v => v.onClick).To(vm => vm.BtnFirstLv.OnBtn);
			bsInfo.Bind(BtnSecondLv).For(v => v.onClick).To(vm => vm.BtnSecondLv.OnBtn);
			bsInfo.Bind(BtnInvite).For(v => v.onClick).To(vm => vm.BtnInvite.OnBtn);
			bsInfo.Bind(BtnMyInviter).For(v => v.onClick).To(vm => vm.BtnMyInviter.OnBtn);
			bsInfo.Bind(TxtInviteCode).For(v => v.text).To(vm => vm.TxtInviteCode.Value);
			bsInfo.Bind(TxtFirstNum).For(v => v.text).To(vm => vm.TxtFirstNum.Value);
			bsInfo.Bind(TxtSecondNum).For(v => v.text).To(vm => vm.TxtSecondNum.Value);
			bsInfo.Bind(TxtRuleTitle).For(v => v.text).To(vm => vm.TxtRuleTitle.Value);
			bsInfo.Bind(TxtRuleDetail).For(v => v.text).To(vm => vm.TxtRuleDetail.Value);
			bsInfo.Build();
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
			TxtInviteCode = null;
			BtnCopyCode = null;
			BtnFirstLv = null;
			TxtFirstNum = null;
			BtnSecondLv = null;
			TxtSecondNum = null;
			TxtRuleTitle = null;
			TxtRuleDetail = null;
			BtnInvite = null;
			BtnMyInviter = null;
			mData = null;
		}
		
		public UiInviteInfoData Data => mData;
	
		/// <summary>
		/// The getter creates a replacement on first read, so Data stays non-null after
		/// ClearUIComponents nulls it.
		/// </summary>
		UiInviteInfoData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiInviteInfoData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
