/*
 * Declares the sell-one panel: its serialized button, text and icon references, and how they are
 * wired to a VmSellOne view model. On init the panel stores its data and binds each button click
 * to a view-model handler and each text or icon to a view-model value. It then builds the binding
 * set, and ClearUIComponents later drops those references and the data.
 */
using QFramework;
using UnityEngine.UI;
using UnityEngine;
using QFramework.Example;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	// Generate Id:  0e858c0b-16dc-4efc-af54-a18f7db626ee
	public class UiSellOne : UIPanel
	{
		Loxodon.Framework.Binding.Builder.BindingSet<UiSellOne,
			VmSellOne> bindingSet;
		
		public const string Name = "UiSellOne";
		
		[SerializeField] public UnityEngine.UI.Button BtnClose;
		[SerializeField] public UnityEngine.UI.Text TxtMilk;
		[SerializeField] public UnityEngine.UI.Button BtnSell;
		[SerializeField] public CL.AsyncSpriteLoader Icon;
		[SerializeField] public UnityEngine.UI.Text TxtNumCur;
		[SerializeField] public UnityEngine.UI.Button BtnSub;
		[SerializeField] public UnityEngine.UI.Button BtnAdd;
		[SerializeField] public UnityEngine.UI.Text TxtNumBuy;
		
		protected override void OnInit(IUIData uiData = null)
		{
			// A null or differently typed uiData falls back to a fresh empty UiSellOneData.
			mData = uiData as UiSellOneData ?? new UiSellOneData();
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmSellOne>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnAdd).For(v => v.onClick).To(vm => vm.BtnAdd.OnBtn);
			bindingSet.Bind(BtnSub).For(v => v.onClick).To(vm => vm.BtnSub.OnBtn);
			bindingSet.Bind(BtnSell).For(v => v.onClick).To(vm => vm.BtnSell.OnBtn);
			bindingSet.Bind(TxtMilk).For(v => v.text).To(vm => vm.mVmMilk.Txt.Value);
			bindingSet.Bind(TxtNumCur).For(v => v.text).To(vm => vm.TxtNumCur.Value);
			bindingSet.Bind(TxtNumBuy).For(v => v.text).To(vm => vm.TxtNumBuy.Value);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.SpriteIcon.Value);
			// The bindings take effect only once Build runs, after every Bind call.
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
			BtnClose = null;
			TxtMilk = null;
			BtnSell = null;
			Icon = null;
			TxtNumCur = null;
			BtnSub = null;
			BtnAdd = null;
			TxtNumBuy = null;
			
			mData = null;
		}
		
		public UiSellOneData Data => mData;
		
		private UiSellOneData mPrivateData = null;

		/// <summary>
		/// The setter also writes the base mUIData. A read after ClearUIComponents nulled the field
		/// lazily creates an empty instance, which is not written back to mUIData.
		/// </summary>
		private UiSellOneData mData { get => mPrivateData ?? (mPrivateData = new UiSellOneData()); set{ mUIData = value; mPrivateData = value; } }
	}
}
