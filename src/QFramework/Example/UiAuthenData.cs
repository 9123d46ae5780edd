/*
 * Declares an empty UIPanelData subclass that adds no fields.
 */
using QFramework;

namespace QFramework.Example
{
	public class UiAuthenData : UIPanelData
	{
	}
}
