/*
 * Battle countdown coroutines pace themselves against PlayerManager's server time in milliseconds.
 * Each one polls once per frame until the next one-second mark, then invokes onCountDown with a
 * BattleState and the seconds left. StartCountDown runs the pre-start count with its sounds and
 * launch. CountDownToStart and FinishTimmer count toward flying and finishing. WaitShowBattleOver
 * delays the result panel relative to m_finishOrLeaveTime.
 */
using System.Collections;
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.Events;

public partial class BattleRoom : Singleton<BattleRoom>
{
	/// <summary>
	/// 服务器通知战斗开始,进入倒计时
	/// </summary>
	/// <param name="basetime">战斗开始服务器时间(此时开始倒计时)</param>
	/// <param name="isfirst">是否直接收到服务器通知</param>
	/// <returns></returns>
	IEnumerator CountDownToStart(long basetime, bool isfirst = false)
	{
		int i = 10;
		long startTime = basetime + GlobalVar.Const.KnockoutRoundTime; 
		if (isfirst)
		{
			// When isfirst is set, the start wait and prewarm times are added to the target.
			startTime += (GlobalVar.Const.StartWaitTime + GlobalVar.Const.KnockoutPrewarmTime);
		}

		while (i > 0)
		{
			// Tick i fires at startTime - i*1000, so the ticks run from 10 down to 1 and there is
			// no tick at zero.
			while (Singleton<PlayerManager>.Instance.ServerTime < startTime - i * 1000)
			{
				yield return new WaitForEndOfFrame();
			}

			onCountDown.Invoke(BattleState.Fly, i);
			i--;
		}
	}

	IEnumerator FinishTimmer(long baseTime, int count)
	{
		long time = baseTime + count * 1000;
		while (count >= 0)
		{
			// time - count*1000 is baseTime plus elapsed seconds; with count 5, the ticks fire at
			// baseTime, +1000, and so on up to +5000.
			while (Singleton<PlayerManager>.Instance.ServerTime < time - count * 1000)
			{
				yield return new WaitForEndOfFrame();
			}

			if (count == 0)
			{
				// On the last tick, every local aircraft still below Finish is finished before
				// listeners receive the zero.
				for (int i = 0; i < m_aircrafts.Count; i++)
				{
					if (m_aircrafts[i].State < BattleState.Finish && !m_aircrafts[i].IsNetPlayer())
					{
						m_aircrafts[i].Finish(false);
					}
				}
			}

			onCountDown.Invoke(BattleState.Finish, count);
			count--;
		}
	}

	IEnumerator WaitTimer(int timer)
	{
		// A timer of zero or less returns at once.
		while (timer > 0)
		{
			timer--;
			yield return new WaitForSeconds(1f);
		}
	}

	IEnumerator StartCountDown(long beginTime)
	{
		long startTime = beginTime;
		int timer = (int)GlobalVar.StartCountDownSeconds;
		// The fade divisor is taken once, at entry.
		long tempTime = startTime + 1000 - Singleton<PlayerManager>.Instance.ServerTime;

		while (timer >= 0)
		{
			while (Singleton<PlayerManager>.Instance.ServerTime < startTime - timer * 1000)
			{
				yield return new WaitForEndOfFrame();
			}

			onCountDown.Invoke(BattleState.PreStart, timer);

			if (timer == 3)
			{
				GameMain.PlaySound(GlobalVar.AudioId.CountDown3, false);
			}
			else if (timer == 2)
			{
				GameMain.PlaySound(GlobalVar.AudioId.CountDown2, false);
			}
			else if (timer == 1)
			{
				GameMain.PlaySound(GlobalVar.AudioId.CountDown1, false);
			}
			else if (timer == 0)
			{
				GameMain.PlaySound(GlobalVar.AudioId.CountDown0, false);
			}

			if (timer == 0)
			{
				for (int i = 0; i < m_aircrafts.Count; i++)
				{
					var identID = m_aircrafts[i].IdentID;
					// Aircraft whose IdentID is in m_leftBeforeFlyIds go through Destroy instead of
					// StartFly.
					if (m_leftBeforeFlyIds.Contains(identID))
					{
						Destroy(identID);
					}
					else
					{
						m_aircrafts[i].StartFly();
					}
				}
			}

			timer--;
		}

		while (Singleton<PlayerManager>.Instance.ServerTime < startTime + 1500)
		{
			// Mathf.Lerp clamps t. For example, with tempTime 4000 and 1000 ms remaining, t is
			// 0.25 and the volume is 0.875, rising toward 1 as the remaining time nears zero.
			GameMain.SetBackgroundMusicVolume(Mathf.Lerp(1f, 0.5f, (float)(startTime + 1500 - Singleton<PlayerManager>.Instance.ServerTime) / (float)tempTime));

			yield return new WaitForEndOfFrame();
		}
	}

	private IEnumerator WaitShowBattleOver(UnityAction dataAction)
	{
		float waitTime = GlobalVar.FinishAnimationSeconds + m_finishOrLeaveTime - Time.time;
		// If the finish animation time has already passed, the panel shows immediately.
		if (waitTime > 0)
		{
			yield return new WaitForSeconds(waitTime);
		}

		UIManager.ShowUI(UIInfo.BattleOverPanel, true);

		// The callback runs only after the panel is shown.
		if (dataAction != null)
		{
			dataAction.Invoke();
		}
	}
}
