/*
 * Declares an empty panel-data type that adds no members of its own.
 */
namespace QFramework.Example
{
	using Loxodon.Framework.Binding;
	using Loxodon.Framework.Binding.Builder;
	using UnityEngine;
	using UnityEngine.UI;
	using System.Linq.Expressions;
	
	public class UiTipData : UIPanelData
	{
	}
}
