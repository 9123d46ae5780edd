/*
 * Declares a panel data class that adds no fields or behavior to the UIPanelData it derives from.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy.Targets;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Loxodon.Framework.EventArgs;
using QFramework.Example;

namespace QFramework.Example
{
	public class UiInviteManData : UIPanelData
	{
	
	}
}
