/*
 * Declares an empty panel data type deriving from UIPanelData.
 */
namespace QFramework.Example
{
	public class UiSocialInfoData : UIPanelData
	{
	}
}
