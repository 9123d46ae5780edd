/*
 * An empty data type deriving from UIPanelData, with no members of its own.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiUserAgreeData : UIPanelData
	{
	}
}
