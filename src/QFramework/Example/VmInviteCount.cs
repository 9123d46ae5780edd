/*
 * A view model for invite counts. Three toggles, with indices 0, 1 and 2, each request
 * invite-bonus data for their own index when switched on, and the details button shows a toast.
 */
using System;
using UnityEngine;

namespace QFramework.Example
{
	public class VmInviteCount:VmBase
	{
		public VmBtn BtnDetails = new VmBtn();

		public VmString TxtGood = new VmString();

		public VmString TxtNormal = new VmString();

		public VmString TxtBad = new VmString();

		public VmString TxtTips = new VmString();

		public VmTog TogOne = new VmTog(0);
		public VmTog TogTwo = new VmTog(1);
		public VmTog TogThree = new VmTog(2);
		public VmBool GoNoData = new VmBool(true);

		public int type = 0;

		public VmList mList = new VmList();

		public int page = 1;

		public int MaxPage = 0;

		public int size = 20;

		public  VmInviteCount()
		{
			// Only the first toggle's interactable flag is set here.
			TogOne.Interactable.Value = true;

			BtnDetails.DelOnBtn = () =>
			{
				Singleton<UiCenter>.Instance.ShowToast("webview 显示说明");
				BtnDetails.SetEnable(true);
			};

			TogOne.DelOnTog = IsOn =>
			{
				// Off events are ignored, so each toggle sends one request only when it is turned
				// on.
				if(IsOn)WebCenter.ReqBonusInviteFriend(TogOne.Index);

			};

			TogTwo.DelOnTog = IsOn =>
			{
				if(IsOn)WebCenter.ReqBonusInviteFriend(TogTwo.Index);
			};

			TogThree.DelOnTog = IsOn =>
			{
				if (IsOn) WebCenter.ReqBonusInviteFriend(TogThree.Index);
			};

		}
	}
}
