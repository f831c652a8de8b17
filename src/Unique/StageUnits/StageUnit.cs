/*
 * Base class for fight-stage units. Initialse builds the unit's ObjectData and behaviour manager,
 * runs the subclass setup, then registers the unit for ticking; Destroy undoes this. Each Tick
 * first advances a periodic status refresh, then, if the unit is active, ticking and its AI is
 * allowed, applies any pending AI template, ticks the AI state machine and behaviours, and finally
 * calls the subclass tick. AI pausing and temporary hiding are counted locks, so nested callers
 * must pair their calls.
 */
using System;
using Metadata;
using Client;
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Unique.BlackBoard.Expression;

namespace Unique.StageUnits
{
	public abstract class StageUnit : IActor, IStageTickable
	{
		[NonSerialized]
		public readonly FightCore core;

		public StageUnit(FightCore core)
		{
			this.core = core;
		}

		public abstract UnitType type { get; }

		private ObjectData _objectData;
		private AI_TopFSM _AI_TopFSM;
		private MultiHierarchicalBehaviourManager _behaviourManager;

		/// <summary>
		/// AI template waiting to be applied; 0 means none. LoadAI only stores it here, and it
		/// takes effect on the next tick in which the AI runs.
		/// </summary>
		private int _targetAITemplateID;
		private int _currentAITemplateID;

		private bool _inFight;
		public static readonly int InvaildGroupID = -1;
		public int groupId = InvaildGroupID;
		protected bool sleep;

		/// <summary>
		/// Number of outstanding SetAIActive(false) calls; the AI ticks only while this is zero.
		/// </summary>
		private int _aiInActiveLockCount = 0;
		private Counter _refreshStatusTimer = new Counter(0f);
		//是否调用过Destroy
		private bool destroyed = false;
		private bool _active = true;

		protected Metadata.StageUnitMetadata meta;
		/// <summary>
		/// Nesting depth of HideTemporial calls; the renderer is hidden while it is above zero.
		/// </summary>
		private int _TemporarilyHiddenCount;
		protected UnitLootData _UnitLootData;

		public bool HasUnitLootData
		{
			get
			{
				return _UnitLootData != null;
			}
		}

		public UnitLootData GetUnitLootData()
		{
			return _UnitLootData;
		}

		protected StageUnitStatus _status;

		public int UnitId { get { return _objectData.id; } }
		public StageUnitMetadata MetaData { get { return meta; } }
		public ObjectData ObjectData { get { return _objectData; } }
		public MultiHierarchicalBehaviourManager behaviourManager { get { return _behaviourManager; } }
		public int AITemplateID { get { return _currentAITemplateID; } }

		public virtual ITransformObject GetTransformObject()
		{
			return null;
		}

		public virtual bool Visible { get; set; }
		public bool InAnim { get; set; }

		public bool CreatedByAnim { get; set; }

		protected abstract void _InitialseImpl();
		protected abstract void _DestroyImpl();


		public bool InFight
		{
			get { return _inFight; }
			set
			{
				if (value)
				{
					// Set on every assignment of true, even when the unit is already in fight,
					// because it runs before the equality check.
					Client.Character.HostPlayer.IsFightingThisTick = true;
				}

				if (_inFight == value)
					return;

				_inFight = value;
				if (_inFight)
					_EnterFight();
				else
					_ExitFight();
			}
		}
		public bool Active
		{
			get { return _active; }
			set { _active = value; }
		}
		#region IActor impl
		public ObjectData GetObjectData()
		{
			return _objectData;
		}

		#endregion
		#region 状态机处理
		public AI_TopFSM DebugGetAI_TopFSM()
		{
			return _AI_TopFSM;
		}
		#endregion

		#region 行为处理
		public void DoAction(ActionDescriptor desc, BehaviourContext context)
		{
			this.behaviourManager.DoAction(desc, context);
		}
		#endregion
		#region 初始化与销毁
		public void SetMetaData(Metadata.StageUnitMetadata meta)
		{
			this.meta = meta;
		}

		public void Initialse(int unitId)
		{
			// The status refresh interval comes from config, so changing it affects every unit set
			// up after that.
			_refreshStatusTimer.Redefine(Config.fight.unit.refreshStatusTime);

			_objectData = new ObjectData()
			{
				type = this.type,
				id = unitId
			};

			_behaviourManager = new MultiHierarchicalBehaviourManager(this);
			// The behaviour manager exists before the subclass setup runs, and the unit is
			// registered for ticking only after that setup is done.
			_InitialseImpl();

			Singleton<TickableMan>.Instance.RegisterTickable(this);
		}

		public void Destroy()
		{
			// Set first so that Tick stops, including when Destroy is called from inside the AI or
			// behaviour tick partway through a Tick.
			destroyed = true;
			_DestroyImpl();

			if (_AI_TopFSM != null)
			{
				_AI_TopFSM.Stop();
			}
			behaviourManager.Dispose();

			_AI_TopFSM = null;
			_behaviourManager = null;
			Singleton<TickableMan>.Instance.UnregisterTickable(this);

			if (_status != null)
			{
				_status.Destroy();
			}
		}

		#endregion
		/// <summary>
		/// 设置AI是否运行，外部调用完SetAIActive(false)，需要保证调用SetAIActive(true)，一对调用
		/// </summary>
		public void SetAIActive(bool active)
		{
			// Example: two false calls give a count of 2, and the AI resumes only after two true
			// calls. Extra true calls clamp at zero, so they cannot unlock a later false call
			// ahead of time.
			if (!active)
			{
				_aiInActiveLockCount++;
			}
			else
			{
				_aiInActiveLockCount--;
			}

			if (_aiInActiveLockCount < 0)
				_aiInActiveLockCount = 0;
		}

		public bool IsTicking()
		{
			return Singleton<TickableMan>.Instance.WillTick(this);
		}

		public bool IsAITicking()
		{
			return Singleton<StagePausePolicy>.Instance.IsTicking(StagePausePolicy.Type.AI)
					&& _aiInActiveLockCount == 0
					&& !sleep;
		}

		public void Tick(float deltaTime)
		{
			if (destroyed)
				return;
			// Runs before the active and ticking checks, so a status change can reactivate a unit
			// that is currently inactive.
			_OnTickStatus(deltaTime);

			if (!_active)
				return;

			if (!IsTicking())
				return;

			if (IsAITicking())
			{
				// A template queued by LoadAI is applied before the state machine ticks, so the
				// new AI runs in this same frame.
				UpdateAITopFSM();

				if (_AI_TopFSM != null)
					_AI_TopFSM.Tick(deltaTime);

				// The state machine tick may destroy the unit, so this is checked again before the
				// behaviours are used.
				if (!destroyed)
					behaviourManager.Tick(deltaTime);
			}

			if (destroyed)
				return;

			_TickImpl(deltaTime);
		}
		#region IStageTickable impl
		public virtual void Suicide() { }
		public virtual void OnPauseTick() { }
		public virtual void OnResumeTick() { }
		#endregion


		public void LoadAI(int aiTemplateID)
		{
			_targetAITemplateID = aiTemplateID;
		}
		#region blackboard处理
		public bool ChangeBlackBoardData(string name, string expression)
		{
			// Returns false when there is no state machine, the expression is empty or is not a
			// variable expression, or the name has no existing value.
			if (_AI_TopFSM == null || ExtendedString.IsNullOrEmpty(expression)) return false;
			IVariableExpression exp = Parser.BuildExpression(expression) as IVariableExpression;
			if (exp != null)
			{
				BlackBoardValue oldValue = _AI_TopFSM.GetVariableValue(name);
				if (oldValue != null)
				{
					BlackBoardValue newValue = exp.GetValue(_AI_TopFSM);
					// The existing blackboard value is updated in place; no new entry is created.
					oldValue.Assign(newValue);
					return true;
				}
			}
			return false;
		}

		#endregion

		#region 通知 Region

		protected virtual void _HideRenderer() { }
		protected virtual void _ShowRenderer() { }

		public void HideTemporial()
		{
			_TemporarilyHiddenCount++;
			// Only the first of nested hides calls _HideRenderer.
			if (_TemporarilyHiddenCount == 1)
				_HideRenderer();
		}

		public void ShowAfterTemporialHide()
		{
			_TemporarilyHiddenCount--;
			// An unmatched show is clamped at zero and does not call _ShowRenderer again.
			if (_TemporarilyHiddenCount < 0)
				_TemporarilyHiddenCount = 0;
			else if (_TemporarilyHiddenCount == 0)
				_ShowRenderer();
		}

		#endregion

		#region INamed impl

		public virtual string GetName()
		{
			return StringUtil.TrimLeft(type.ToString(), "UnitType");
		}

		public virtual int GetTemplateID()
		{
			return 0;
		}

		#endregion


		protected virtual void _TickImpl(float deltaTime) { }

		protected virtual void _EnterFight() { }
		protected virtual void _ExitFight() { }

		private void UpdateAITopFSM()
		{
			// The pending id is cleared even when the template is not found, so a failed load is
			// logged once and not retried every tick.
			if (_targetAITemplateID != 0)
			{
				_ApplyAI(_targetAITemplateID);
				_targetAITemplateID = 0;
			}
		}

		private void _ApplyAI(int aiTemplateID)
		{
			// Non-positive ids are ignored and leave the current AI as it was.
			if (aiTemplateID <= 0)
				return;

			AITemplate aiTemplate = Config.Get<AITemplate>(aiTemplateID, true);
			if (aiTemplate != null)
			{
				_currentAITemplateID = aiTemplateID;
				// The state machine is created once and reused; later loads reapply the descriptor
				// to it and reset it.
				if (_AI_TopFSM == null)
				{
					_AI_TopFSM = new AI_TopFSM(new AIContext { stageUnit = this });
				}

				_AI_TopFSM.ApplyDescriptor(aiTemplate);
				_AI_TopFSM.Reset();
			}
			else
			{
				// When the template is missing, the current AI and AITemplateID stay unchanged.
				if (MetaData == null)
					LogMan.Error("stage:{0}, 找不到AI {1}", CALTAVIA.Fight.StageManager.Instance.CurrentStageID, aiTemplateID);
				else
					LogMan.Error("stage:{0}, type:{1}, id:{2}, 找不到AI {3}", CALTAVIA.Fight.StageManager.Instance.CurrentStageID, type, MetaData.id, aiTemplateID);
			}
		}

		private void _OnTickStatus(float deltaTime)
		{
			// Time builds up while the counter has not passed its limit. When Increase returns
			// true, the status is refreshed and the counter restarts.
			if (_refreshStatusTimer.IsNotExceed())
			{
				if (_refreshStatusTimer.Increase(deltaTime))
				{
					_TickStatus();
					_refreshStatusTimer.Reset();
				}

			}
		}

		protected virtual void _TickStatus()
		{ }
	}
}
