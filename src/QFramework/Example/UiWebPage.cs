using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// In-app web page: a title bar with a back button over the web view. The web view is a
	/// stand-in here: TxtUrl shows the address (or HTML) the page would load.
	/// </summary>
	public class UiWebPage : UIPanel
	{
		public const string Name = "UiWebPage";

		[SerializeField] public Text TxtTitle;
		[SerializeField] public Button BtnBack;
		/// <summary>
		/// The web view stand-in.
		/// </summary>
		[SerializeField] public Text TxtUrl;

		private UiWebPageData mPrivateData = null;
		/// <summary>
		/// The data whose page the web view has loaded.
		/// </summary>
		private UiWebPageData mLoaded = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiWebPageData ?? new UiWebPageData();
			BtnBack.onClick.AddListener(Back);
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// Opening the open page again with new data loads the new page; with the loaded data it
			// is only shown again.
			if (uiData is UiWebPageData data)
			{
				mData = data;
			}
			ShowWebPage();
			if (mLoaded == Data) return;
			mLoaded = Data;
			TxtTitle.text = Data.title;
			TxtUrl.text = Data.strUrl;
			// The page has loaded.
			Data.complete?.Invoke();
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
			BtnBack = null;
			TxtUrl = null;

			mData = null;
		}

		/// <summary>
		/// Puts the web view back on screen.
		/// </summary>
		public void ShowWebPage()
		{
			TxtUrl.gameObject.SetActive(true);
		}

		/// <summary>
		/// Takes the web view off screen, so that a Unity panel can be shown over the page.
		/// </summary>
		public void HideWebPage()
		{
			TxtUrl.gameObject.SetActive(false);
		}

		/// <summary>
		/// A message from the page's script to the app: runs the data's callBack.
		/// </summary>
		public void OnPageMessage(string message)
		{
			Debug.Log("UiWebPage message " + message);
			Data.callBack?.Invoke();
		}

		/// <summary>
		/// Back: pops the page when Navigation pushed it (Pop hides it), else closes it.
		/// </summary>
		private void Back()
		{
			Navigation.Pop();
			if (gameObject.activeSelf)
			{
				UIKit.ClosePanel<UiWebPage>();
			}
		}

		public UiWebPageData Data
		{
			get
			{
				return mData;
			}
		}

		UiWebPageData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiWebPageData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
