/*
 * A view model for the invite-code panel: the close button hides the panel, and the save button
 * sends non-empty text to WebCenter.
 */
using UnityEngine;

namespace QFramework.Example
{
	public class VmInviteCode:VmBase
	{

		public VmBtn BtnClose = new VmBtn();

		public VmBtn BtnSave = new VmBtn();
		public VmString TxtInput = new VmString();

		public VmInviteCode()
		{
			BtnClose.DelOnBtn = () =>
			{
				UIKit.HidePanel<UiInviteCode>();
				BtnClose.SetEnable(true);
			};
			BtnSave.DelOnBtn = () =>
			{
				// Empty input shows a toast and re-enables the save button, since no request is
				// sent.
				if (TxtInput.Value.IsNullOrEmpty())
				{
					Singleton<UiCenter>.Instance.ShowToast("邀请码为空");
					BtnSave.Interactable.Value = true;
					return;
				}
				WebCenter.ReqInviteCode(BtnSave,TxtInput.Value);
			};
		}
	}
}
