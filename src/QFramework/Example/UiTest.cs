/*
 * Declares a panel with no widgets or bindings. Its only work is creating, exposing and clearing
 * its UiTestData.
 */
namespace QFramework.Example
{
	using Loxodon.Framework.Binding;
	using Loxodon.Framework.Binding.Builder;
	using UnityEngine;
	using UnityEngine.UI;
	using System.Linq.Expressions;
	public class UiTestData : UIPanelData
	{
	}
	public class UiTest : UIPanel
	{
		public const string Name = "UiTest";

		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to a new empty data object when the argument is missing or of another
			// type.
			mData = uiData as UiTestData ?? new UiTestData();
		}
		
		protected override void OnOpen(IUIData uiData =null)
		{
		}
		
		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
		}

		protected override void OnClose ()
		{
		}

		protected override void ClearUIComponents ()
		{
			
			mData = null;
		}
		
		public UiTestData Data => mData;

		UiTestData mData
		{
			// Also creates data on demand, so Data never returns null.
			get { return mPrivateData ?? (mPrivateData = new UiTestData()); }
			set { mUIData = value; mPrivateData = value; }
		}

		UiTestData mPrivateData = null;
	}
}
