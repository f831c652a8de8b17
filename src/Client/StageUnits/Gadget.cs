/*
 * Runs a stage object that moves through a list of states defined by its template, and hands
 * position, rotation, visibility and lifetime to a view made by StageModelViewManager. On
 * initialisation it creates a status tracker and ticks it once, then creates the view at the start
 * state index and applies that start state. Every state switch goes through _ChangeState. That
 * method checks the index, moves the view, restarts the switch-animation counter with the new
 * state's switchTime, and fires InteractiveGadgetChangedEvent when interactivity flips. A nonzero
 * taskId binds the gadget to a task: it makes the gadget interactive, highlights the view and adds
 * a task event on Interact. Status ticks show or hide the gadget by toggling Active and Visible
 * and reloading or unloading the view.
 */
namespace Client.StageUnits
{
    using CALTAVIA;
    using CALTAVIA.Fight;
    using Unique;
    using Unique.StageUnits;
    using UnityEngine;
    using Client.Character;
    using FFRotation = CALTAVIA.FFRotation1;

    public class Gadget : TransformableStageUnit, IGadgetState
    {
        /// <summary>
        /// Loaded from Config by template id in both constructors; its states list is indexed by
        /// curStateIndex.
        /// </summary>
        private readonly Metadata.GadgetTemplate template;

        private IGadgetView iview;
        /// <summary>
        /// Position in template.states, not a state ID; CurrentStateId maps it to the ID. It starts
        /// at 0, which matters for the first _ChangeState comparison in _ResetState.
        /// </summary>
        private int curStateIndex;

        // 任务信息
        private int taskId;
        private int unitId = 0;

        // 跟物体显隐相关的属性
        private bool visible = true;

        // 能否改变物件状态
        private bool canChangeState = true;

        // 进入下一个状态需花费的时间
        private readonly Counter changeAnimationCounter = new Counter(float.PositiveInfinity);

        // 从StageData创建
        public Gadget(FightCore core, Metadata.GadgetMetadata meta, int unitId)
            :
                base(core)
        {
            this.meta = meta;
            template = Config.Get<Metadata.GadgetTemplate>(meta.gadgetTemplateID);

            Global.Assert(this.template != null);
        }

        // 从脚本创建，还得加入SceneUtility和Game才能投入正常使用
        public Gadget(FightCore core, int startIndex, int gadgetTemplateId)
                : base(core)
        {
            // Builds a minimal metadata so that _InitialseImpl and _ResetState can read
            // startStateIndex and the template ID the same way as for stage-data gadgets.
            this.meta = new Metadata.GadgetMetadata
            {
                startStateIndex = startIndex,
                gadgetTemplateID = gadgetTemplateId
            };
            this.template = Config.Get<Metadata.GadgetTemplate>(gadgetTemplateId);
        }

        #region init and destroy
        protected override void _InitialseImpl()
        {
            _status = StageUnitStatus.Create(type, UnitId);
            // Runs before the view exists, which is why _TickStatus and the Visible setter check
            // iview for null. The Active value it may set is then passed to CreateGadgetView.
            _TickStatus();

            Metadata.GadgetMetadata data = meta as Metadata.GadgetMetadata;
            iview = StageModelViewManager.Instance.CreateGadgetView(template, data.startStateIndex, 0, this, false, Active);
            iview.SetName(_GetDisplayInfo());
            // The view is already at the start index, but this still runs _ChangeState so the
            // animation counter and the interactivity event are set up too.
            _ResetState();


        }

        protected override void _DestroyImpl()
        {
            StageModelViewManager.Instance.DestroyGadgetView(iview);
        }

        protected override void _TickImpl(float deltaTime)
        {
            iview.Tick();
            // Accumulates elapsed time; IsPlayingChangeAnimation compares it against the limit
            // that _ChangeState sets from the current state's switchTime.
            changeAnimationCounter.Increase(deltaTime);
        }
        #endregion

        #region get, help
        public Metadata.GadgetTemplate TemplateData
        {
            get
            {
                return template;
            }
        }

        public Metadata.GadgetMetadata MetaData
        {
            get
            {
                return meta as Metadata.GadgetMetadata;
            }
        }

        public override UnitType type
        {
            get
            {
                return UnitType.UnitTypeGadget;
            }
        }

        public override float GetInteractRadius()
        {
            return template.interactRadius;
        }

        protected override string _GetDisplayInfo()
        {
            return template.GetDisplayInfo() + "_" + UnitId;
        }

        public int CurrentStateId
        {
            get
            {
                // Returns -1 when the template defines no states.
                return HasState ? CurState.stateID : -1;
            }
        }

        private Metadata.GadgetTemplate.StateData CurState
        {
            get
            {
                // Has no bounds check of its own and relies on curStateIndex only ever being set
                // by _ChangeState after its range check.
                return template.states[curStateIndex];
            }
        }

        public bool IsPlayingChangeAnimation
        {
            get
            {
                return changeAnimationCounter.IsNotExceed();
            }
        }

        public bool IsInteractive
        {
            get
            {
                // A task-bound gadget counts as interactive even when its current state is not,
                // but only if the template has states.
                return HasState && (CurState.interactive || taskId != 0);
            }
        }

        private bool HasState
        {
            get
            {
                return template.HasState;
            }
        }

        /// <summary>
        /// Example: a radius of 0.5 gives 0.3. A radius of exactly 0.2 is not greater than 0.2, so
        /// it stays 0.2.
        /// </summary>
        public float GetAutoPathEffectDistance()
        {
            //如果半径大于0.2，则让人停在离交互物件0.2的位置。
            return GetInteractRadius() > 0.2f ? GetInteractRadius() - 0.2f : GetInteractRadius();
        }

        public IGadgetView GetView()
        {
            return iview;
        }
        #endregion

        #region transform
        public override ITransformObject GetTransformObject()
        {
            return iview.BAD_GetTransfromObject();
        }

        public override FFVector3 GetPosition()
        {
            return iview.GetPosition();
        }

        public override FFRotation GetRotation()
        {
            return iview.GetRotation();
        }

        public override bool GetActive()
        {
            return iview.GetActive();
        }

        public override bool IsDestroyed
        {
            get { return iview.IsDestroyed(); }
        }

        public override void SetRotation(FFRotation rotation)
        {
            iview.SetRotation(rotation);
        }

        public override void SetPosition(FFVector3 pos)
        {
            iview.SetPosition(pos);
        }
        #endregion

        #region show hide
        protected override void _HideRenderer()
        {
            // Passes the current logical visibility along with the lock; _ShowRenderer releases
            // the lock rather than forcing the view visible.
            iview.LockVisible(false, Visible);
        }

        protected override void _ShowRenderer()
        {
            iview.ReleaseLockVisible();
        }

        public override bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                // The flag is stored even before the view exists, so a status tick during init
                // still records it.
                visible = value;

                if (iview != null)
                {
                    iview.SetVisible(visible);
                }
            }
        }
        #endregion

        public void SetScale(FFVector3 scale)
        {
            iview.SetScale(scale);
        }

        public void EnableChangeState(bool enable)
        {
            canChangeState = enable;
        }

        public bool CanChangeState()
        {
            return canChangeState;
        }

        public void UpdateAudio(float distance)
        {
            iview.UpdateAudio(distance);
        }

        #region Interact
        public override void Interact(Character actor)
        {
            // The general interact event fires on every call; the task event is added only while a
            // task is bound.
            StageEventManager.Instance.FireEvent(new OnInteractEvent(ObjectData), StageEventManager.Usage.Immediate);
            if (taskId != 0)
            {
                StageEventManager.Instance.FireEvent(new OnTaskInteractGadgetEvent(this, taskId), StageEventManager.Usage.Immediate);
            }
        }
        #endregion

        #region Task
        public bool IsTaskInvoke()
        {
            return taskId != 0;
        }

        public void ResetTask()
        {
            taskId = 0;
            // Clears the highlight that TaskInvoke turned on.
            iview.SetHightlight(false, false);
        }

        public void TaskInvoke(int taskId, int targetStateId)
        {
            // Zero means no task. Re-invoking the current task returns early, so the state is not
            // re-applied and the highlight is not set again.
            if (taskId == 0 || taskId == this.taskId)
            {
                return;
            }

            this.taskId = taskId;

            // If targetStateId is not found, FindStateIndex yields -1 and _ChangeState ignores it,
            // but the task is still bound and highlighted.
            _ChangeState(template.FindStateIndex(targetStateId)); // 立即切换状态
            iview.SetHightlight(true, false);
        }
        #endregion

        //forward=true 下一个参数 forward=false  上一个参数
        public void ChangeStateIfNotTransiting(bool forward)
        {
            // Unlike ChangeState, this path also refuses while the previous switch animation is
            // still running.
            if (!HasState || !canChangeState || IsPlayingChangeAnimation)
            {
                return;
            }

            // GetNextState picks the neighbouring index; _ChangeState still validates whatever
            // comes back.
            _ChangeState(template.GetNextState(curStateIndex, forward));
        }

        public void ChangeState(int targetStateID)
        {
            if (!HasState || !canChangeState)
            {
                return;
            }
            _ChangeState(template.FindStateIndex(targetStateID));
        }

        #region 切换状态
        private void _ChangeState(int targetIndex)
        {
            // -1 is the not-found result from FindStateIndex.
            if (!HasState || targetIndex == -1)
            {
                return;
            }

            if (targetIndex >= template.states.Count)
            {
                LogMan.Error("Gadget状态非法：试图跳到第{0}个状态，而模板{1}的合法状态范围是 0 ~ {2}"
                             , targetIndex, template.id, template.states.Count - 1);
                return;
            }

            // Reads interactivity from the old state before the index moves, so the event below
            // fires only when it actually changes.
            bool oldState = CurState.interactive;
            curStateIndex = targetIndex;

            iview.ChangeToState(targetIndex);

            // Restarts the counter with the new state's switchTime, which is how long
            // IsPlayingChangeAnimation stays true.
            changeAnimationCounter.Redefine(CurState.switchTime);

            if (oldState != CurState.interactive)
                StageEventManager.Instance.FireEvent(new InteractiveGadgetChangedEvent(this), StageEventManager.Usage.Immediate);
        }

        private void _ResetState()
        {
            if (!HasState)
            {
                return;
            }
            // Checks the start index up front so a bad configuration logs once here instead of
            // going to _ChangeState.
            if (MetaData.startStateIndex < 0 || MetaData.startStateIndex >= template.states.Count)
            {
                LogMan.ErrorOnce("@战斗策划，物件{0}初始state Index不对", MetaData.gadgetTemplateID);
                return;
            }

            _ChangeState(MetaData.startStateIndex);

            // _ChangeState compared against state 0, which is not the real prior state. This
            // ensures listeners hear about a gadget that starts interactive, and it can fire a
            // second time if state 0 was not interactive.
            if (CurState.interactive)
                StageEventManager.Instance.FireEvent(new InteractiveGadgetChangedEvent(this), StageEventManager.Usage.Immediate);
        }
        #endregion

        protected override void _TickStatus()
        {
            if (_status == null) return;
            // Continues only when the status tracker's Tick returns true.
            if (_status.Tick() == false) return;

            Metadata.StageUnitStatusTemplate statusTemplate = _status.GetCurrentStatus();

            if (statusTemplate == null) return;

            // Acts only on transitions: SHOW while hidden, or HIDE while visible. A repeated
            // status does nothing.
            if (statusTemplate.status == Metadata.NPCStatus.SHOW && Visible == false)
            {
                Active = true;
                Visible = true;

                if (iview != null)
                {
                    // Reloads the view that the HIDE branch unloaded.
                    iview.Reload();
                }
            }
            else if (statusTemplate.status == Metadata.NPCStatus.HIDE && Visible == true)
            {
                Active = false;
                Visible = false;
                if (iview != null)
                {
                    iview.Unload();
                }
            }
        }
    }
}
