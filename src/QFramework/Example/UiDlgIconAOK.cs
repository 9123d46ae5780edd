/*
 * Backs a dialog with an icon, a text, a button label and two buttons. The panel binds each of
 * these to a view model fetched from VmCenter during OnInit. The view model only carries bindable
 * values: its button actions and strings are not set in this file.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// There is no constructor, so nothing in this class assigns DelOnBtn for either button or
	/// gives the strings a value.
	/// </summary>
	public class VmUiDlgIconAOK : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();
		public VmString TxtContent = new VmString();
		public VmString SpriteIcon = new VmString();
		public VmString TxtBtn = new VmString();
	}

	public class UiDlgIconAOKData : UIPanelData
	{
	}

	public class UiDlgIconAOK : UIPanel
	{
		private Loxodon.Framework.Binding.Builder.BindingSet<UiDlgIconAOK, VmUiDlgIconAOK> bindingSet;
		public const string Name = "UiDlgIconAOK";
		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Text TxtBtn;
		[SerializeField] public Text TxtNum;
		[SerializeField] public CL.AsyncSpriteLoader Icon;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgIconAOKData ?? new UiDlgIconAOKData();
			bindingSet = Loxodon.Framework.Binding.BehaviourBindingExtension.CreateBindingSet<UiDlgIconAOK, VmUiDlgIconAOK>(this, VmCenter.GetVm<VmUiDlgIconAOK>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// The panel field TxtNum displays the view model's TxtContent, not a member of the
			// same name.
			bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtContent.Value);
			// The loader gets only a sprite name string, and each change to SpriteIcon.Value
			// reaches SpriteName through this binding.
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.SpriteIcon.Value);
			bindingSet.Bind(TxtBtn).For(v => v.text).To(vm => vm.TxtBtn.Value);
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
		}

		protected override void OnHide()
		{
		}

		protected override void OnClose()
		{
		}

		protected override void ClearUIComponents()
		{
			BtnClose = null;
			BtnOK = null;
			TxtBtn = null;
			TxtNum = null;
			Icon = null;
			// Setting mData to null clears mUIData and the cache, so Data afterwards returns a new
			// empty instance.
			mData = null;
		}

		public UiDlgIconAOKData Data => mData;

		private UiDlgIconAOKData mData
		{
			get => mPrivateData ?? (mPrivateData = new UiDlgIconAOKData());
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		private UiDlgIconAOKData mPrivateData;
	}
}
