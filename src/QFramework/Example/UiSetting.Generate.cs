/*
 * Holds the settings panel's name constant and its serialized references. It also declares the
 * binding set field that UiSetting.cs fills in UiBinding and builds against a VmSetting view
 * model.
 */
using QFramework;
using UnityEngine.UI;
using UnityEngine;
using QFramework.Example;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	// Generate Id: bdfb6880-4f73-4857-95b0-b10fa923dbfa
	public partial class UiSetting
	{		
		public const string Name = "UiSetting";
		
		[SerializeField] public UnityEngine.UI.Button BtnHead;

		/// <summary>
		/// Unity serializes it without the attribute because it is public.
		/// </summary>
		public CL.AsyncSpriteLoader Icon;
		[SerializeField] public UnityEngine.UI.Button BtnName;
		[SerializeField] public UnityEngine.UI.Text TxtName;
		[SerializeField] public UnityEngine.UI.Button BtnSocial;
		[SerializeField] public UnityEngine.UI.Button BtnService;
		[SerializeField] public UnityEngine.UI.Button BtnPrivacy;
		[SerializeField] public UnityEngine.UI.Button BtnUpdate;
		[SerializeField] public UnityEngine.UI.Text TxtVersion;
		[SerializeField] public UnityEngine.UI.Button BtnLogout;
		
		Loxodon.Framework.Binding.Builder.BindingSet<UiSetting, VmSetting> bsSetting;
    }
}
