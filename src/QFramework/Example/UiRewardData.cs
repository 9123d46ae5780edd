/*
 * Declares an empty data type for the reward panel.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiRewardData : UIPanelData
    {
    }
}
