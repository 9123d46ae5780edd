/*
 * Declares the share panel's name constant and the serialized buttons and share image that
 * UiShare.cs clears; none of them is bound here.
 */
using QFramework;
using UnityEngine.UI;
using UnityEngine;
using QFramework.Example;

namespace QFramework.Example
{
	// Generate Id: f18a41b7-6896-41c6-82b9-aa3cda933d28
	public partial class UiShare
	{		
		public const string Name = "UiShare";
		
		[SerializeField] public UnityEngine.UI.Button BtnShareFriend;
		[SerializeField] public UnityEngine.UI.Button BtnShareO;
		[SerializeField] public UnityEngine.UI.Button BtnSave;
		[SerializeField] public UnityEngine.UI.Button BtnClose;
		[SerializeField] public UnityEngine.UI.Image ImageShare;
	}
}
