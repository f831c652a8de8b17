/*
 * Runs a fixed sequence of popup checks, one step per Tick, in the declaration order of
 * CheckStepTypes rather than the order they are registered. ResetEnumerator points the sequence at
 * Dummy, which has no check and is skipped on the next Tick. A check that returns true holds the
 * sequence until SetCurrentStepFinish is called for that step; a false result or a missing check
 * advances at once. Once EndOfTypes is reached, Tick keeps calling SetCurrentStepFinish, which no
 * longer moves the step.
 */
namespace CALTAVIA.Game
{
	using System;
	using System.Collections.Generic;

	public class AutoPopTool : Singleton<AutoPopTool>
	{
		Dictionary<CheckStepTypes, System.Func<bool>> checkFunctions = new Dictionary<CheckStepTypes, Func<bool>>();
		CheckStepTypes enumerator = CheckStepTypes.None;
		/// <summary>
		/// True while the current step still needs its check run; cleared while a shown popup waits
		/// for its finish call.
		/// </summary>
		bool enumeratorChanged = false;
		bool inited = false;

		public enum CheckStepTypes
		{
			None, // dummy value
			Dummy, // 每进入一个新场景CheckStepTypes会先指向Dummy 指向tickets 的检查函数(以保证随便切场景可以再弹出剧情
			ThreeDTouchMenu,
			FactionDiamondGamblingGot,
			FortuneTipsFinish,
			SignInFinish,
			TimeLimitedGiftFinish,
			ChargeBackPromptFinish,
			ModuleOpenFinish,
			EidolonAdventFinish,
			DelayGiftShow,
			LoginGiftFinish,
			Tutorials,
			EndOfTypes
		};

		public void Tick()
		{
			if (!enumeratorChanged)
				return;
			System.Func<bool> func = null;

			if (checkFunctions.TryGetValue(enumerator, out func))
			{
				if (func())
				{
					enumeratorChanged = false;
					return;
				}
			}

			SetCurrentStepFinish();
		}

		public void ResetEnumerator()
		{
			this.Init();

			enumerator = CheckStepTypes.Dummy;
			enumeratorChanged = true;
		}

		void Init()
		{
			if (!inited)
			{
				// The flag keeps Dictionary.Add from throwing on duplicate keys when
				// ResetEnumerator runs again, for example on each scene change.
				inited = true;
				checkFunctions.Add(CheckStepTypes.Tutorials, CheckFunctions.CheckTriggerTutorialsOnShow);
				checkFunctions.Add(CheckStepTypes.ThreeDTouchMenu, CheckFunctions.CheckThreeDTouch);
				checkFunctions.Add(CheckStepTypes.EidolonAdventFinish, CheckFunctions.CheckEidolonAdvent);
				checkFunctions.Add(CheckStepTypes.ChargeBackPromptFinish, CheckFunctions.CheckChargeBack);
				checkFunctions.Add(CheckStepTypes.FactionDiamondGamblingGot, CheckFunctions.CheckFactionDiamondGamblingPacket);
				checkFunctions.Add(CheckStepTypes.FortuneTipsFinish, CheckFunctions.CheckForturnTips);
				checkFunctions.Add(CheckStepTypes.SignInFinish, CheckFunctions.CheckSignInState);
				checkFunctions.Add(CheckStepTypes.DelayGiftShow, CheckFunctions.CheckDelayGiftShow);
				// 限时礼包
				checkFunctions.Add(CheckStepTypes.TimeLimitedGiftFinish, CheckFunctions.CheckChargeTimeLimitedGift);
				// 登录礼包
				checkFunctions.Add(CheckStepTypes.LoginGiftFinish, CheckFunctions.CheckChargeTimeLoginGift);
				// 模块开启
				checkFunctions.Add(CheckStepTypes.ModuleOpenFinish, CheckFunctions.CheckModuleOpen);
			}
		}

		public void SetCurrentStepFinish(CheckStepTypes step = CheckStepTypes.None)
		{
			// With a named step, only the current one advances: if the sequence is at
			// SignInFinish, passing FortuneTipsFinish just logs. The default None advances
			// whatever the current step is.
			if(step != CheckStepTypes.None && step != enumerator)
			{
				LogMan.Log("current step is not valide{0}, the current step is{1}", step, enumerator);
			}
			else if (enumerator < CheckStepTypes.EndOfTypes)
			{
				enumeratorChanged = true;
				enumerator++;
			}
		}
	}
}
