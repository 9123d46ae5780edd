/*
 * Top bar panel and its view model: coin, collectable coin, milk and grass texts, a fill circle,
 * and grass, sale and collect-all buttons. VmTops takes the coin, milk and circle view models from
 * VmCenter, creates its own strings and buttons, and wires the button actions in its constructor.
 * UiTops.OnInit binds each widget's text, interactable state, click event or fill amount to those
 * view model members. The sale button requests sell info through ModelUser, the grass button shows
 * a log through UiCenter, and collect-all checks DataMng before it sends a web request.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmTops : VmBase
	{
		public VmString CoinProduct = new VmString();
		public VmString TxtGrass = new VmString();
		/// <summary>
		/// Coin, mVmMilk and Cirlce come from VmCenter, while the other members are created here.
		/// The panel reads their Txt and mPercent values.
		/// </summary>
		public VmCoin Coin = VmCenter.GetVm<VmCoin>();

		public VmString CoinCollect = new VmString();
		public VmMilk mVmMilk = VmCenter.GetVm<VmMilk>();

		public VmBtn BtnGetCoin = new VmBtn();
		public VmBtn BtnSale = new VmBtn();
		public VmBtn BtnGrass = new VmBtn();

		public VmCoinCircle Cirlce = VmCenter.GetVm<VmCoinCircle>();
		public VmTops()
		{
			BtnSale.DelOnBtn = () => { ModelUser.Instance.AsyncSellInfo(BtnSale); };
			BtnGrass.DelOnBtn = () => { UiCenter.Instance.ShowLog(BtnGrass, 2); };
			BtnGetCoin.DelOnBtn = () =>
			{
				// When DataMng reports that nothing can be collected, the button is re-enabled and
				// no request is sent. Otherwise WebCenter.ReqCoinCollect receives the button.
				if (!DataMng.Instance.CanCollect())
				{
					BtnGetCoin.SetEnable(true);
					return;
				}
				Debug.LogError("领牛币");
				WebCenter.ReqCoinCollect(BtnGetCoin);
			};
		}
	}

	public class UiTopsData : UIPanelData
	{
	}

	public class UiTops : UIPanel
	{
		Loxodon.Framework.Binding.Builder.BindingSet<UiTops, VmTops> bindingSet;
		public const string Name = "UiTops";
		
		[SerializeField]
		public UnityEngine.UI.Text TextCoin;
		[SerializeField]
		public UnityEngine.UI.Text TextCollect;
		[SerializeField]
		public UnityEngine.UI.Button BtnGrass;
		[SerializeField]
		public UnityEngine.UI.Button BtnCoinGetAll;
		[SerializeField]
		public UnityEngine.UI.Image Circle;
		[SerializeField]
		public UnityEngine.UI.Text TxtGrass;
		[SerializeField]
		public UnityEngine.UI.Text TextMilk;
		[SerializeField]
		public UnityEngine.UI.Button BtnSale;
		
		private UiTopsData mPrivateData = null;
		
		protected override void ProcessMsg(int eventId,QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiTopsData ?? new UiTopsData();
			bindingSet = this.CreateBindingSet<UiTops,VmTops>(VmCenter.GetVm<VmTops>());
			bindingSet.Bind(TextCoin).For(v=>v.text).To(vm=>vm.Coin.Txt.Value);
			bindingSet.Bind(TextCollect).For(v=>v.text).To(vm=>vm.CoinCollect.Value);
			bindingSet.Bind(TextMilk).For(v=>v.text).To(vm=>vm.mVmMilk.Txt.Value);
			bindingSet.Bind(TxtGrass).For(v=>v.text).To(vm=>vm.TxtGrass.Value);
			// BtnCoinGetAll, BtnGrass and BtnSale each get two bindings: interactable follows the
			// view model's Interactable value, and onClick routes to its OnBtn.
			bindingSet.Bind(BtnCoinGetAll).For( v => v.interactable).To(vm => vm.BtnGetCoin.Interactable.Value);
			bindingSet.Bind(BtnCoinGetAll).For( v => v.onClick).To(vm => vm.BtnGetCoin.OnBtn);
			bindingSet.Bind(BtnGrass).For( v => v.onClick).To(vm => vm.BtnGrass.OnBtn);
			bindingSet.Bind(BtnGrass).For( v => v.interactable).To(vm => vm.BtnGrass.Interactable.Value);
			bindingSet.Bind(BtnSale).For( v => v.interactable).To(vm => vm.BtnSale.Interactable.Value);
			bindingSet.Bind(BtnSale).For( v => v.onClick).To(vm => vm.BtnSale.OnBtn);
			// fillAmount is a fraction from 0 to 1. On a Filled image, an mPercent of 0.5 draws
			// half the circle.
			bindingSet.Bind(Circle).For(v => v.fillAmount).To(vm => vm.Cirlce.mPercent.Value);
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
			TextCoin = null;
			TextCollect = null;
			BtnGrass = null;
			BtnCoinGetAll = null;
			Circle = null;
			TxtGrass = null;
			TextMilk = null;
			BtnSale = null;
			
			mData = null;
		}
		
		public UiTopsData Data
		{
			get
			{
				return mData;
			}
		}

		UiTopsData mData
		{
			get
			{
				// Lazily creates an empty UiTopsData, so Data is never null, even after
				// ClearUIComponents.
				return mPrivateData ?? (mPrivateData = new UiTopsData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
