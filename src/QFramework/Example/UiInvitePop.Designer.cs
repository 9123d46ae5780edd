using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiInvitePop : UIPanel
	{
		public const string Name = "UiInvitePop";

		public CL.AsyncSpriteLoader Img;
		
		[SerializeField]
		public Button BtnClick;
		[SerializeField]
		public Button BtnInvite;
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public RectTransform BtnArea;
		[SerializeField]
		public Button BtnInvitePic;
		[SerializeField]
		public Text TxtBtn;

		private UiInvitePopData mPrivateData = null;
		
		private Loxodon.Framework.Binding.Builder.BindingSet<UiInvitePop, global::VmInvitePop> bsInvite;
		
		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiInvitePopData ?? new UiInvitePopData();
			bsInvite = this.CreateBindingSet(global::VmCenter.GetVm<global::VmInvitePop>());
			bsInvite.Bind(Img).For(v => v.SpriteName).To(vm => vm.SpriteName.Value);
			bsInvite.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsInvite.Bind(BtnInvite).For(v => v.onClick).To(vm => vm.BtnInvite.OnBtn);
			bsInvite.Bind(BtnClick.gameObject).For(v => v.activeSelf).To(vm=>vm.Up.Value);
			bsInvite.Bind(BtnClick).For(v => v.onClick).To(vm => vm.BtnClick.OnBtn);
			bsInvite.Bind(BtnArea.gameObject).For(v => v.activeSelf).To(vm=>vm.Down.Value);
			bsInvite.Bind(BtnInvitePic).For(v => v.onClick).To(vm => vm.BtnInvitePic.OnBtn);
			bsInvite.Bind(TxtBtn).For(v => v.text).To(vm => vm.TxtBtn.Value);
			bsInvite.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
		}
		
		protected override void OnShow()
		{
			transform.SetAsLastSibling();
		}
		
		protected override void OnHide()
		{
		}
		
		protected override void OnClose()
		{
		}
		
		protected override void ClearUIComponents()
		{
			BtnClick = null;
			BtnInvite = null;
			BtnClose = null;
			BtnArea = null;
			BtnInvitePic = null;
			TxtBtn = null;
			
			mData = null;
		}
		
		public UiInvitePopData Data
		{
			get
			{
				return mData;
			}
		}
		
		private UiInvitePopData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiInvitePopData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
