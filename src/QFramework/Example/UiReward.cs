/*
 * A reward panel whose code only manages its panel data. OnInit stores the supplied UiRewardData
 * or a new one, and ClearUIComponents drops the component references and the data.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

// Generate Id:48a996c0-f5d7-4240-9605-57b28b9c7df1
namespace QFramework.Example
{
	public class UiReward : UIPanel
	{
		public const string Name = "UiReward";
		
		[SerializeField]
		public Text TxtTitle;
		[SerializeField]
		public Text TxtCoinNum;
		[SerializeField]
		public Text TxtTip;
		[SerializeField]
		public Image BtnDirect;
		[SerializeField]
		public Image BtnAds;
		
		private UiRewardData mPrivateData = null;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiRewardData ?? new UiRewardData();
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
			TxtCoinNum = null; 			
			TxtTip = null; 			
			BtnDirect = null; 			
			BtnAds = null; 			
			
			mData = null;
		}
		
		public UiRewardData Data
		{
			get
			{
				return mData;
			}
		}

		/// <summary>
		/// The setter writes both the base mUIData and the private field. The getter creates an
		/// empty UiRewardData whenever the field is null, so Data never returns null, even after
		/// ClearUIComponents.
		/// </summary>
		private UiRewardData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiRewardData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
