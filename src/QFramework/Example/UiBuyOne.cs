/*
 * Purchase dialog view that binds its controls to the VmBuyOne obtained from VmCenter, and also
 * declares the empty UiBuyOneData type it accepts at init. OnInit binds the close, add, subtract
 * and buy buttons to their VmBtn click handlers, and the last three also to their interactable
 * flags. It feeds the count text, the details text and the icon sprite name from the view model's
 * string values. TxtTitle is declared but never bound, so its text comes from the prefab, and the
 * other lifecycle hooks are empty.
 */
using UnityEngine;
using QFramework;
using UnityEngine.UI;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiBuyOneData : UIPanelData
	{
	}
	
	public class UiBuyOne : UIPanel
	{
		private BindingSet<UiBuyOne, VmBuyOne> bindingSet;
		
		public const string Name = "UiBuyOne";
		
		[SerializeField]
		public UnityEngine.UI.Text TxtTitle;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public AsyncSpriteLoader Icon;
		[SerializeField]
		public UnityEngine.UI.Button BtnAdd;
		[SerializeField]
		public UnityEngine.UI.Button BtnSub;
		[SerializeField]
		public UnityEngine.UI.Text TxtNum;
		[SerializeField]
		public UnityEngine.UI.Button BtnBuy;
		[SerializeField]
		public UnityEngine.UI.Text TxtInfo;
		
		private UiBuyOneData mPrivateData = null;
		
		protected override void ProcessMsg (int eventId, QMsg  msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBuyOneData ?? new UiBuyOneData();
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmBuyOne>());
			// BtnClose gets only a click binding, so its interactable state stays as set in the
			// prefab.
			bindingSet.Bind(BtnClose).For(v => v.onClick).To((VmBuyOne vm) => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnAdd).For(v => v.onClick).To((VmBuyOne vm) => vm.BtnAdd.OnBtn);
			bindingSet.Bind(BtnAdd).For(v => v.interactable).To((VmBuyOne vm) => vm.BtnAdd.Interactable.Value);
			bindingSet.Bind(BtnSub).For(v => v.onClick).To((VmBuyOne vm) => vm.BtnSub.OnBtn);
			bindingSet.Bind(BtnSub).For(v => v.interactable).To((VmBuyOne vm) => vm.BtnSub.Interactable.Value);
			bindingSet.Bind(BtnBuy).For(v => v.onClick).To((VmBuyOne vm) => vm.BtnBuy.OnBtn);
			bindingSet.Bind(BtnBuy).For(v => v.interactable).To((VmBuyOne vm) => vm.BtnBuy.Interactable.Value);
			bindingSet.Bind(TxtInfo).For(v => v.text).To((VmBuyOne vm) => vm.TxtInfo.Value);
			bindingSet.Bind(TxtNum).For(v => v.text).To((VmBuyOne vm) => vm.TxtNum.Value);
			// Icon shows whatever VmBuyOne.UpdateVm puts in SpriteIcon, which is the item's path.
			bindingSet.Bind(Icon).For(v => v.SpriteName).To((VmBuyOne vm) => vm.SpriteIcon.Value);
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
			TxtTitle = null;
			BtnClose = null;
			Icon = null;
			BtnAdd = null;
			BtnSub = null;
			TxtNum = null;
			BtnBuy = null;
			TxtInfo = null;
			
			// This also resets mUIData through the setter; Data then lazily builds a new empty
			// UiBuyOneData.
			mData = null;
		}
		
		public UiBuyOneData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiBuyOneData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiBuyOneData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
