/*
 * Wraps one launcher step as a single action that runs to completion inside Start, timed by
 * GameLauncher's profiler under its name when it has one. Its progress weight comes from
 * GameLauncher's tested time for that name, and its progress is all or nothing.
 */
using UnityEngine;
using Unique;
using System;
using System.Collections.Concurrent;
using Metadata;
using LuaInterface;
using Client.Character;

namespace CALTAVIA.Game
{
	public class AtomWork : ILauncherWork
	{
		private readonly Action work;

		private readonly Action<ThreadedWork.IState> statework;

		private readonly string name;

		private readonly string label;

		private readonly float weight;

		private bool started;

		private bool finished;

		public AtomWork(Action work, string name, string label = null)
		{
			this.work = work;
			this.name = name;
			this.weight = GameLauncher.GetTestedStepTime(name);
			this.label = label;
		}

		public AtomWork(Action<ThreadedWork.IState> statework, string name, string label = null)
		{
			this.statework = statework;
			this.name = name;
			this.weight = GameLauncher.GetTestedStepTime(name);
			this.label = label;
		}

		#region ILauncherWork
		public float GetTotal()
		{
			return weight;
		}

		/// <summary>
		/// With a weight of 2.5 this reads 0 until the action returns, then 2.5.
		/// </summary>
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

		/// <summary>
		/// Runs only the plain action; a work built from a state action does nothing here but is
		/// still marked finished.
		/// </summary>
		public void Start()
		{
			started = true;
            if(name!=null) GameLauncher.StartProfile(name);
			if (work != null)
				work();
            if (name != null) GameLauncher.EndProfile(name);
			finished = true;
		}

		/// <summary>
		/// The plain action wins when one was given; otherwise the state action receives state.
		/// </summary>
		public void Start(ThreadedWork.IState state)
		{
			started = true;
            if (name != null) GameLauncher.StartProfile(name);
			if (work != null)
				work();
			else
				statework(state);
            if (name != null) GameLauncher.EndProfile(name);
			finished = true;
		}
		#endregion

		public bool IsStarted()
		{
			return started;
		}

        public void Tick(float deltaTime)
        {

        }
	}
}
