/*
 * Drives the player profile panel. OnInit takes the shared VmMine from VmCenter and binds six
 * display fields (the icon sprite and five text labels) to its values. It also forwards the music
 * toggle and ten buttons to the view model's handlers. OnShow then syncs the toggle with the
 * stored music setting each time the panel appears. Panel data is held in mPrivateData behind the
 * mData property, and ClearUIComponents releases the serialized references.
 */
using Loxodon.Framework.Binding;
using GameFramework;
using GameFramework.Event;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;

namespace QFramework.Example
{
	public class UiMine : UIPanel
	{
		public const string Name = "UiMine";

		[UnityEngine.SerializeField] public RectTransform Bg;
		[UnityEngine.SerializeField] public UnityEngine.UI.Text TxtName;
		[UnityEngine.SerializeField] public UnityEngine.UI.Text TxtID;
		public CL.AsyncSpriteLoader Icon;
		[UnityEngine.SerializeField] public UnityEngine.UI.Toggle TogMusic;
		[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnInvite;
		[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnMessage;
		[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnWallet;
		[UnityEngine.SerializeField] public UnityEngine.UI.Text TxtMineMoney;
		[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnInviteCode;
		[UnityEngine.SerializeField] public UnityEngine.UI.Text TxtInviteCode;
		[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnInviteMan;
		[UnityEngine.SerializeField] public UnityEngine.UI.Text TxtInviterName;
		[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnAuthentication;
		[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnHelp;
		[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnIntroduce;
		[UnityEngine.SerializeField] public UnityEngine.UI.Button BtnSetting;

		private UiMineData mPrivateData;
		
		Loxodon.Framework.Binding.Builder.BindingSet<UiMine, VmMine> bindingSet;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			// Any uiData that is not a UiMineData, including null, is replaced by a default
			// instance, so mData is never left unset here.
			mData = uiData as UiMineData ?? new UiMineData();
			
			// The view model comes from VmCenter rather than from uiData, so every binding below
			// targets that shared VmMine instance.
			bindingSet = this.CreateBindingSet<UiMine, VmMine>(VmCenter.GetVm<VmMine>());
			
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.SpriteIcon.Value);
			bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bindingSet.Bind(TxtID).For(v => v.text).To(vm => vm.TxtID.Value);
			bindingSet.Bind(TxtMineMoney).For(v => v.text).To(vm=>vm.TxtMineMoney.Value);
			bindingSet.Bind(TxtInviteCode).For(v => v.text).To(vm=>vm.TxtInviteCode.Value);
			bindingSet.Bind(TxtInviterName).For(v => v.text).To(vm=>vm.TxtInviterName.Value);

			// The toggle's bool argument is passed through to TogMusic.OnTog, which is why this
			// binding names the bool type explicitly.
			bindingSet.Bind(TogMusic).For(v => v.onValueChanged).To<bool>(vm => vm.TogMusic.OnTog);
			bindingSet.Bind(BtnInvite).For(v => v.onClick).To(vm => vm.BtnInvite.OnBtn);
			bindingSet.Bind(BtnMessage).For(v => v.onClick).To(vm => vm.BtnMessage.OnBtn);
			bindingSet.Bind(BtnWallet).For(v => v.onClick).To(vm => vm.BtnWallet.OnBtn);
			bindingSet.Bind(BtnInviteCode).For(v => v.onClick).To(vm => vm.BtnInviteCode.OnBtn);
			bindingSet.Bind(BtnInviteMan).For(v => v.onClick).To(vm => vm.BtnInviteMan.OnBtn);
			bindingSet.Bind(BtnAuthentication).For(v => v.onClick).To(vm => vm.BtnAuthentication.OnBtn);
			bindingSet.Bind(BtnHelp).For(v => v.onClick).To(vm => vm.BtnHelp.OnBtn);
			bindingSet.Bind(BtnIntroduce).For(v => v.onClick).To(vm => vm.BtnIntroduce.OnBtn);
			bindingSet.Bind(BtnSetting).For(v => v.onClick).To(vm => vm.BtnSetting.OnBtn);

			bindingSet.Build();
		}
		protected override void OnOpen(IUIData uiData = null)
		{
		}
		protected override void OnShow()
		{
			// The toggle is on only when bgm equals 1; any other value turns it off. When this
			// changes isOn, Unity raises onValueChanged, which the binding above forwards to
			// OnTog.
			TogMusic.isOn = MonoSingleton<DataMng>.Instance.mMusicConfig.bgm == 1;
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
		}
		protected override void ClearUIComponents()
		{
			Bg = null;
            TxtName = null;
            TxtID = null;
			TogMusic = null;
			BtnInvite = null;
			BtnMessage = null;
			BtnWallet = null;
			TxtMineMoney = null;
			BtnInviteCode = null;
			TxtInviteCode = null;
			BtnInviteMan = null;
			TxtInviterName = null;
			BtnAuthentication = null;
			BtnHelp = null;
			BtnIntroduce = null;
			BtnSetting = null;
            // Assigning through the setter clears both mUIData and mPrivateData; a later read of
            // Data therefore creates a fresh empty UiMineData.
            mData = null;
		}

        public UiMineData Data => mData;
		
		/// <summary>
		/// The getter creates data lazily, so reads never return null even before OnInit or after
		/// ClearUIComponents.
		/// </summary>
		UiMineData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiMineData());
			}
			set
			{
				// The base field mUIData is kept in step with the private copy on every
				// assignment.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
