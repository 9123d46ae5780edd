/*
 * Holds a panel with one input field and a save button, plus its data type. No logic is attached
 * in this code. Panel data works as in the other panels: OnInit stores the passed data or an empty
 * one, and the getter creates empty data when none is kept.
 */
namespace QFramework.Example
{
    public class UiRealNameData : UIPanelData
    {
    }
    public class UiRealName : UIPanel
    {
	    public const string Name = "UiRealName";
	                       	[UnityEngine.SerializeField] public UnityEngine.UI.InputField InputField;
	                       	[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnSave;
        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }
        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiRealNameData ?? new UiRealNameData();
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
        /// <summary>
        /// Drops the widget and data references. A later read of mData then returns new empty data.
        /// </summary>
        protected override void ClearUIComponents()
        {
            InputField = null;
		            BtnSave = null;
				    mData = null;
        }
        
        private UiRealNameData mPrivateData = null;
                 public UiRealNameData Data => mData;
        		  
        private UiRealNameData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiRealNameData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
