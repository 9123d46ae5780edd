/*
 * Empty panel data type for the invite-count panel, with no fields.
 */
using CL;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiInviteCountData : UIPanelData
	{
	}
}
