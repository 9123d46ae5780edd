/*
 * An empty data type that the update panel uses as its typed panel data.
 */
namespace QFramework.Example
{
	public class UiUpdateData : UIPanelData
	{
	}
}
