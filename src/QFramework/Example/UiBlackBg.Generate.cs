/*
 * Defines an empty data class and a background panel that only stores its data; all of the panel's
 * lifecycle hooks are empty.
 */
namespace QFramework.Example
{
	public class UiBlackBgData : UIPanelData
	{
	}
	// Generate Id:f15c0474-89bf-4cfd-87bc-4fb973f6703f
	public class UiBlackBg : UIPanel
	{
		public const string Name = "UiBlackBg";
		
		private UiBlackBgData mPrivateData = null;
		
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// A null or wrongly typed argument falls back to a fresh UiBlackBgData.
			mData = uiData as UiBlackBgData ?? new UiBlackBgData();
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
			
			mData = null;
		}
		
		public UiBlackBgData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiBlackBgData mData
		{
			get
			{
				// Creates the data lazily, so Data returns a new empty instance even after
				// ClearUIComponents has set it to null.
				return mPrivateData ?? (mPrivateData = new UiBlackBgData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
