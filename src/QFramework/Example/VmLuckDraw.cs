/*
 * View model for the lucky-draw wheel: button handlers spend or top up draw tickets through
 * DataMng and WebCenter, and SetResultID animates the wheel toward a prize. The animation is a
 * state machine run by one UniRx interval: a fixed-speed spin, a normalize step, a deceleration
 * toward a target angle, a snap, and a short pause before the result dialog opens.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmLuckDraw : VmBase
	{
		public VmBool GoBtnEmpty = new VmBool(false);

		public VmVec3 mVec3 = new VmVec3();

		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnRoll = new VmBtn();
		public VmBtn BtnAdd = new VmBtn();
		public VmString TxtDraw = new VmString();
		public VmString TxtInfo = new VmString();

		public VmList mList = new VmList();

		int roll = 1;

		public float TimeCur = 0;
		/// <summary>
		/// Tick period in seconds, also subtracted from TimeCur per tick, so a TimeMax of 3 gives
		/// about 60 full-speed ticks.
		/// </summary>
		public float TimeDiff = 0.05f;
		public float TimeMax = 3f;

		public float SpeedCur = 0;
		/// <summary>
		/// Degrees added to z per tick; being negative, the z angle decreases, so 60 ticks turn the
		/// wheel about -900 degrees.
		/// </summary>
		public float SpeedMax = -15;
		public float SpeedDiff = 0.3f;

		int StepRoll = 0;
		float OnEnd;

		IDisposable IdpRoll;


		public VmLuckDraw()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
			};

			BtnRoll.DelOnBtn = () =>
			{
				if (MonoSingleton<DataMng>.Instance.MyDataLuckDraw.lottery_number > 0)
				{
					MonoSingleton<DataMng>.Instance.MyDataLuckDraw.lottery_number--;
					// Assigns the decremented object back to MyDataLuckDraw, so the changed count
					// goes through that member's assignment.
					MonoSingleton<DataMng>.Instance.MyDataLuckDraw = MonoSingleton<DataMng>.Instance.MyDataLuckDraw;
					WebCenter.ReqLuckDrawResult(BtnRoll);
				}
				else
				{
					Singleton<UiCenter>.Instance.ShowToast("转盘券数量不足");
				}
			};

			BtnAdd.DelOnBtn = () =>
			{
				if (MonoSingleton<DataMng>.Instance.MyDataLuckDraw.videos_number > 0)
				{
					Singleton<UiCenter>.Instance.ShowDlgAddNumLuckDraw(MonoSingleton<DataMng>.Instance.MyDataLuckDraw);
					BtnAdd.SetEnable(true);
				}
				else
				{
					Singleton<UiCenter>.Instance.ShowToast("今日次数已用完");
				}
			};
		}

		public void SetResultID(DataLuckDrawResult data)
		{
			GoBtnEmpty.Value = true;

			int _prizeID = data.result.id;

			OnEnd = 180f;

			// The list index is treated as zero-based, so adding 1 gives slots 1 to 8; any other
			// value matches no case and keeps the 180 default.
			int i = MonoSingleton<DataMng>.Instance.MyDataLuckDraw.GetListIndexByID(_prizeID) + 1;

			Debug.LogError(i);

			// Slots sit 45 degrees apart, for example slot 3 maps to 90.
			switch (i)
			{
					case 1:

						OnEnd = 0;

						break;

					case 2:

						OnEnd = 45;

						break;

					case 3:

						OnEnd = 90;

						break;

					case 4:

						OnEnd = 135;

						break;

					case 5:

						OnEnd = 180;

						break;

					case 6:

						OnEnd = 225;

						break;

					case 7:

						OnEnd = 270;

						break;

					case 8:

						OnEnd = 315;

						break;
			}

			// Resetting TimeCur and StepRoll restarts the animation on the existing timer, because
			// the subscription below is created only while IdpRoll is null and later calls reuse
			// it.
			TimeCur = TimeMax;
			StepRoll = 0;

			if (IdpRoll.IsNull())
			{
				IdpRoll = Observable.Interval(TimeSpan.FromSeconds(TimeDiff)).Subscribe(_ =>
				{
					float dvalue;

					if (TimeCur > 0)
					{
						TimeCur -= TimeDiff;

						Vector3 _vec3 = mVec3.Value;
						_vec3.z += SpeedMax;
						mVec3.Value = _vec3;
					}
					else if (StepRoll == 0)
					{
						StepRoll = 1;
						Vector3 _vec3 = mVec3.Value;
						// C#'s % keeps the dividend's sign, so a z of -900 becomes -180.
						_vec3.z = _vec3.z % 360;
						mVec3.Value = _vec3;

						// Adds two extra turns to the target: slot 3's 90 becomes -630, leaving
						// 450 degrees to travel from -180.
						OnEnd -= 360 * 2;
						SpeedCur = SpeedMax;

						Debug.LogError(mVec3.Value.z + "==" + OnEnd);
					}
					else if ((dvalue = (mVec3.Value.z - OnEnd)) > 0)
					{
						// Speed is negative, so each addition shrinks the step, more strongly the
						// closer the wheel is; within 45 degrees it no longer changes. With dvalue
						// 450, -15 becomes -14.9.
						if (dvalue > 360)
						{
							SpeedCur += 0.1f;
						}
						else if (dvalue > 180)
						{
							SpeedCur += 0.2f;
						}
						else if (dvalue > 90)
						{
							SpeedCur += 0.4f;
						}
						else if (dvalue > 45)
						{
							SpeedCur += 0.8f;
						}

						// Clamp so each tick still moves at least 1 degree and the gap keeps
						// closing.
						if (SpeedCur > -1)
						{
							SpeedCur = -1;
						}

						Vector3 _vec3 = mVec3.Value;
						_vec3.z += SpeedCur;
						mVec3.Value = _vec3;
					}
					else
					{
						// The first tick at or past OnEnd snaps z exactly onto it; StepRoll then
						// counts up once per tick as a pause, reaching 15 thirteen ticks after the
						// snap, about 0.65 seconds.
						if (1 == StepRoll)
						{
							Vector3 _vec3 = mVec3.Value;
							_vec3.z = OnEnd;
							mVec3.Value = _vec3;

							StepRoll = 2;
						}
						else if (2 == StepRoll)
						{
							StepRoll++;
						}
						else if (15 > StepRoll)
						{
							StepRoll++;
						}

						if (15 == StepRoll)
						{
							// Moving to 16 makes every later tick change nothing until SetResultID
							// resets StepRoll.
							StepRoll++;
							GoBtnEmpty.Value = false;

							Singleton<UiCenter>.Instance.ShowDlgResultLuckDraw(MonoSingleton<DataMng>.Instance.MyDataLuckDrawResult);
						}
					}
				});
			}
		}
	}

	public class UiLuckDrawData : UIPanelData
	{
	}
}
