/*
 * Declares an empty panel data type that adds nothing to UIPanelData.
 */
using Loxodon.Framework.Binding;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiExlporeData:UIPanelData
	{
	}
}
