/*
 * Defines the share panel's empty data type and its lifecycle, which only stores the data on init
 * and drops the serialized references on clear.
 */
namespace QFramework.Example
{
	public class UiShareData : UIPanelData
	{
	}
	
	public partial class UiShare : UIPanel
	{
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiShareData ?? new UiShareData();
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
			BtnShareFriend = null;
			BtnShareO = null;
			BtnSave = null;
			BtnClose = null;
			ImageShare = null;
			
			mData = null;
		}
		
		public UiShareData Data => mData;
		
		private UiShareData mPrivateData = null;

		/// <summary>
		/// A read after a null assignment lazily creates an empty UiShareData; the setter also
		/// updates the base mUIData.
		/// </summary>
		private UiShareData mData { get => mPrivateData ?? (mPrivateData = new UiShareData()); set{ mUIData = value; mPrivateData = value; } }
	}
}
