using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiLoginData : UIPanelData
	{
	}
}
