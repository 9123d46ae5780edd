/*
 * Declares an empty data class for the tribute panel that adds nothing to UIPanelData.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiTributeData : UIPanelData
	{
	}
}
