/*
 * Empty panel data type that adds no fields to UIPanelData.
 */
using UnityEngine;
using QFramework;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiCoinHelpData : UIPanelData
	{
	}
}
