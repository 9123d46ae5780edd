/*
 * Declares UiBottomData, an empty panel data type with no members of its own.
 */
namespace QFramework.Example
{
	public class UiBottomData : UIPanelData
	{
	}
}
