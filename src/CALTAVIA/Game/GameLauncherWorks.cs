/*
 * Runs the game launcher's work steps and handles in-game language switching. LangSelector
 * validates a requested locale and saves it. During user login it sends the change to the game
 * state machine. Otherwise it logs the user out and leaves a pending event for later pickup.
 * ThreadedWork runs a chain of atomic works on a thread-pool thread, turns each work's 0..1
 * progress into one overall figure, and rethrows any failure on the thread that calls Tick.
 * WaitWork builds a wait object when started and ticks it until it finishes, timing the step when
 * it has a name.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Diagnostics;
using CALTAVIA.Net;

namespace CALTAVIA.Game {
	/// <summary>
	/// 游戏启动器工作中出的未控异常
	/// </summary>
	public class GameLauncherWorkException : Exception
	{
		/// <summary>
		/// Holds the exception that stopped the work, while alreadyLogged tells handlers that it
		/// was already written to the log.
		/// </summary>
		public readonly Exception src;
		public bool alreadyLogged;

		public GameLauncherWorkException(Exception src, bool alreadyLogged = false)
		{
			this.src = src;
			this.alreadyLogged = alreadyLogged;
		}
	}

	public class LangSelector
	{
		public static readonly LangSelector Instance = new LangSelector();

		public class Event
		{
			public readonly string newLocale;
			public Event(string l)
			{
				newLocale = l;
			}
		}

		/// <summary>
		/// Falls back to "zhcn" with a warning when no path context exists.
		/// </summary>
		public string CurSelectedLang 
		{
			get
			{
				if(AppConfig.path_context == null)
				{
					LogMan.Warning("AppConfig.path_context is null");
					return "zhcn";
				}

				return AppConfig.path_context.locale;
			}
		}
		public Event ChangeLangEvent{ get; private set; }
		/// <summary>
		/// An unknown locale name is only logged, so settings stay untouched. Every accepted locale
		/// also sets the reload flag and is passed on to the SDK, whichever branch runs.
		/// </summary>
		public void ChangeGameLocale(string locale)
		{

            ConfLanguage[] locales = Config.languages.Values.ToArray();
			int index = locales.FindIndex(x => x.name == locale);
			if (index == -1)
			{
				LogMan.Warning("Invalid locale:{0}, available is {1}", locale, string.Join("|", locales.Select(x => x.name).ToArray()));
                return;
			}
			
			SettingsMan settings = Bean<SettingsMan>.Instance;
			settings.Locale = locale;
			
			if(Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.UserLogin)
			{
				ChangeGameLangEvent ev = new ChangeGameLangEvent(locale);
				Singleton<Game>.Instance.FSM.Input(ev);
            }
            else
                {
                Bean<SyncLayer>.Instance.UserLogout();
				ChangeLangEvent = new Event(locale);
            }

            LocaleReader.needReloadAll = true;
            Singleton<VirtualSDKMan>.Instance.ChangeLanguage(locale);
		}

		/// <summary>
		/// Clears the pending event once a consumer has acted on it.
		/// </summary>
		public void UseEvent()
		{
			ChangeLangEvent = null;
		}
    }

	public class ThreadedWork : ILauncherWork
	{
		public interface IState
		{
			void SetProgress(float f);
			void SetLabel(string label);
		}

		class ThreadState : IState
		{
			public ThreadedWork context;

			/// <summary>
			/// completed is the summed total of the works already done, and curTotal is the total
			/// of the running one.
			/// </summary>
			public float completed;
			public float curTotal;
			/// <summary>
			/// Maps the clamped fraction onto overall progress. With works totalling 2 and 3,
			/// halfway through the second gives 2 + 3 * 0.5 = 3.5.
			/// </summary>
			public void SetProgress(float f)
			{
				if (f < 0f) f = 0;
				if (f > 1f) f = 1;
				context.current = completed + curTotal * f;
			}

			public void SetLabel(string label)
			{
				context.label = label;
			}
		}

		private readonly AtomWork[] works;
		private readonly float total;
		private float current;
		private string label;
		private bool finished;
		private bool started;
		private GameLauncherWorkException crashed;

		public ThreadedWork(params AtomWork[] works)
		{
			this.works = works;
			foreach (var work in works)
				total += work.GetTotal();
		}

		/// <summary>
		/// Builds a SequenceWork over the same atomic works, passing null as its first argument.
		/// </summary>
		public SequenceWork CastToSequenceWork()
		{
			return new SequenceWork(null, works);
		}

		public float GetTotal()
		{
			return total;
		}

		public float GetCurrent()
		{
			return current;
		}

		public string GetLabel()
		{
			return label;
		}

		public bool IsFinished()
		{
			return finished;
		}

		public void Start()
		{
			started = true;
			// Start returns at once; Run does the works in the background.
			System.Threading.ThreadPool.QueueUserWorkItem(Run);
		}

		public bool IsStarted()
		{
			return started;
		}

		/// <summary>
		/// Rethrows a stored crash once and then clears it, so the failure reaches the caller's
		/// thread. Otherwise it does nothing, since progress comes from fields that the worker
		/// writes.
		/// </summary>
		public void Tick(float deltaTime)
		{
			if (crashed != null)
			{
				var temp = crashed;
				crashed = null;
				throw temp;
			}
		}

		private void Run(object o)
		{
			var state = new ThreadState(){context = this}; 
			for (int i = 0; i < works.Length; i++)
			{
				AtomWork work = works[i];
				try
				{
					state.curTotal = work.GetTotal();
					work.Start(state);
				}
				catch (Exception e)
				{
					// FFException is not logged here, but any exception still stops the remaining
					// works and leaves finished false.
					if (!(e is FFException))
					{
						LogMan.Log("ThreadedWork Crashed, msg: {0}", e.Message);
						LogMan.Log("ThreadedWork Crashed, stack: {0}", e.StackTrace);
						LogMan.Log("ThreadedWork Crashed, cur stack: {0}", Global.GetStack(1));
						LogMan.Crash("ThreadedWork Crashed: {0}\n{1}\n{2}", e.Message, e.StackTrace, Global.GetStack(1));
					}
					crashed = new GameLauncherWorkException(e, true);
					crashed.alreadyLogged = true;
					return;
				}
				// Runs only after a work succeeds, so completed counts finished works only.
				state.completed += state.curTotal;
			}
			finished = true;
		}
	}

	public class WaitWork : ILauncherWork
	{
		private readonly System.Func<GameLauncher.IWait> act;
		private GameLauncher.IWait wait;
		private readonly string name;

		private readonly string label;
		private readonly float weight;

		private bool started;
		private bool lastStepSuccessed;
		private bool finished;

		public WaitWork(System.Func<GameLauncher.IWait> work, string name = null, string label = null)
		{
			act = work;
			this.name = name;
			// The weight comes from the step's tested time. Progress jumps from 0 to the weight
			// when the work finishes.
			weight = GameLauncher.GetTestedStepTime(name);
			this.label = label;
		}

		public float GetTotal()
		{
			return weight;
		}

		public float GetCurrent()
		{
			return finished ? weight : 0f;
		}

		public string GetLabel()
		{
			return label;
		}

		public bool IsFinished()
		{
			return finished;
		}

		public void Start()
		{
			started = true;
			if (name != null)
				GameLauncher.StartProfile(name);
			wait = act();
			// A factory that returns null finishes the work at once.
			if (wait == null)
				finished = true;
			lastStepSuccessed = true;
		}

		public bool IsStarted()
		{
			return started;
		}

		public void Tick(float deltaTime)
		{
			if (!lastStepSuccessed)
				return;

			// The flag is cleared before ticking and set again afterwards, so if wait.Tick or
			// IsFinished throws, every later Tick returns early.
			lastStepSuccessed = false;
			if (!finished && wait != null)
			{
				wait.Tick(deltaTime);
				if (wait.IsFinished())
				{
					if (name != null)
						GameLauncher.EndProfile(name);
					finished = true;
				}
			}
			lastStepSuccessed = true;
		}
	}
}
