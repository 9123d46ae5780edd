/*
 * View model for one task row. SetItem maps a DataItem to text, progress and button state, the
 * constructor's click handler acts on type and link_type, and mDelUpdataTips counts down data.cd.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;
namespace QFramework.Example
{
	public class VmItemTaskBase : VmBase
	{
		public VmString Icon = new VmString();
		public VmString TxtName = new VmString();
		public VmString TxtTips = new VmString();
		public VmString TxtVol = new VmString();
		public VmFloat Bar = new VmFloat();
		public VmString TxtBtn = new VmString();
		public VmString TxtPrecent = new VmString();
		public VmBtn BtnGo = new VmBtn();
		public VmFloat MyTimer = new VmFloat();
		public VmBool ShowBar = new VmBool();

		public VmItemTaskBase()
		{
			// For link_type 1 the click opens a video or shows a toast, then re-enables the
			// button. For link_type 2, a cd of 0 starts the countdown and refreshes without
			// re-enabling; any other cd goes to AdsMgr.RunReward first.
			BtnGo.DelOnBtn = () =>
			{
				DataItem data = mItem as DataItem;

				if (2 == data.type && 1 == data.link_type)
				{
					switch (data.unique_type)
					{
						case "watch_article": UiCenter.Instance.ShowYiLanVideo(0, data.id);
							break;
						case "small_video": UiCenter.Instance.ShowYiLanVideo(1, data.id);
							break;
						default: UiCenter.Instance.ShowToast("第三方任务");
							break;
					}
					BtnGo.SetEnable(true);
					return;
				}

				if (2 == data.type && 2 == data.link_type)
				{
					if (data.cd == 0)
					{
						data.cd = data.time_space;
						SetItem(data);
						return;
					}
					else
					{
						AdsMgr.Instance.RunReward(AdsMgr.Instance.mCsjWv, BtnGo, mItem);
					}
				}
				BtnGo.SetEnable(true);
			};
		}

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			DataItem data = val as DataItem;
			Icon.Value = data.img_url;
			TxtName.Value = data.title;
			TxtTips.Value = data.description;
			TxtVol.Value = $"{data.reward_num}L";
			TxtBtn.Value = "去养牛";
			TxtPrecent.Value = data.TxtPrecent();
			Bar.Value = data.ImgPrecent();
			ShowBar.Value = true;

			if (2 == data.type && 1 == data.link_type)
			{
				ShowBar.Value = false;
				TxtBtn.Value = "去完成";
				BtnGo.Interactable.Value = true;
				return;
			}

			// Order matters here: a used-up quota wins over the countdown, cd 0 offers the claim,
			// and a positive cd starts the timer. Only a negative cd reaches the final enabled
			// state.
			if (2 == data.type && 2 == data.link_type)
			{
				if (data.use_num >= data.task_num)
				{
					TxtBtn.Value = "明日再来";
					BtnGo.Interactable.Value = false;
					return;
				}

				if (data.cd == 0)
				{
					TxtBtn.Value = "去领奖";
					BtnGo.Interactable.Value = true;
					return;
				}

				if (data.cd > 0)
				{
					MyTimer.Value = 1f;
					BtnGo.Interactable.Value = false;
					return;
				}

				TxtBtn.Value = "领取";
				BtnGo.Interactable.Value = true;
			}
		}

		/// <summary>
		/// For cd 2, the first two calls show 2 then 1. The third sets cd to -1, stops the timer
		/// and re-runs SetItem, which enables the button unless use_num has reached task_num.
		/// </summary>
		public void mDelUpdataTips()
		{
			DataItem data = mItem as DataItem;

			if (data.cd > 0)
			{
				TxtBtn.Value = CLMath.GetSpanTime(data.cd);
				data.cd -= 1;
				return;
			}
			MyTimer.Value = 0;
			data.cd = -1;
			SetItem(data);
		}
	}
}
