/*
 * Two behaviour-tree leaves for scripted moves. MoveToPosition walks the host to vector3Data on
 * the stage in intData, stopping within floatData. On entry it gets a cross-stage path of wormhole
 * waypoints from CityPathFindingMan. Each tick it drops waypoints for other stages, steers a
 * navigation agent toward the next waypoint or the final target, and sends the step as a
 * MoveEvent. On exit it stops the host, frees the agent and path, and unsubscribes from stage
 * finalization. ClearInput resets the avatar behaviour's input and finishes at once.
 */
using CALTAVIA;
using FFFight = CALTAVIA.FFFight;
using CALTAVIA.Fight;
using Metadata;
using Unique;
using UnityEngine;

namespace Client.Character
{
    class MoveToPosition : BevNodeTerminal
    {
        HeroBehavior _behavior;
        FFFight.NavigationAgent agent;

	    FFFight.NavigationAgent.Policy policy = new FFFight.NavigationAgent.Policy { targetIsDynamic = false };
        
     
        int destStage;
        FFVector3 destPosition;
        TempList<CityPathFindingMan.WormHoleData> _path;
        public void SetBehavior(HeroBehavior bev)
        {
            _behavior = bev;
        }
        /// <summary>
        /// Frees the agent when the stage is torn down, so the next tick allocates a new one for
        /// the new stage.
        /// </summary>
        void _OnStageFinalized(StageEvent e)
        {
            if (agent != null)
            {
                FFFight.NavigationAgent.DeallocAndSetNull(ref agent);
                _behavior.CurrentNavigationAgent = null;
            }
        }

        // 退出时调用
        protected override void _DoExit(BevRunningStatus status)
        {
            // -1 marks no destination until _GetPath sets it again on the next entry.
            destStage = -1;
            _behavior.Host.StopMove();

            if (agent != null)
            {
                FFFight.NavigationAgent.DeallocAndSetNull(ref agent);
                _behavior.CurrentNavigationAgent = null;
            }
            if (_path != null)
                _path.Dispose();
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.StageFinalized, _OnStageFinalized);
        }

        // 进入时调用
        protected override void _DoEnter()
        {
            _GetPath();
            _behavior.Host.StopManuallyMove();
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.StageFinalized, _OnStageFinalized);
        }


        void _GetPath()
        {
            destStage = _behavior.InputData.intData;
            int stageID = StageManager.Instance.CurrentStageID;
            FFVector3 workldPos = _behavior.Host.Position;
            FFVector3 targetPos = _behavior.InputData.vector3Data;
            _path = Singleton<CityPathFindingMan>.Instance.GetShortestPath(stageID, workldPos, destStage, targetPos);
  

        }
        // 寻路 ing
        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            // 是否已经到达目标
            if (_IsFinished())
            {
                if (_behavior.InputData != null && _behavior.InputData.changeRot)
                {
                    _behavior.Host.EulerAngles = _behavior.InputData.stopRot;
                }
                return BevRunningStatus.Finish;
            }

            FFVector3 posiotion = _behavior.Host.Position;
            CALTAVIA.FFVector3 targetPos = _behavior.InputData.vector3Data;
            int stageID = StageManager.Instance.CurrentStageID;

            // Replans when the input now names another stage, or when the path ran out while still
            // on a different stage.
            if (destStage != _behavior.InputData.intData
                || (stageID != destStage && _path.Count == 0))
            {
                destStage = _behavior.InputData.intData;
                _path.Dispose();
                _path = Singleton<CityPathFindingMan>.Instance.GetShortestPath(stageID, posiotion, destStage, targetPos);
            }

            policy.stopDistance = _behavior.InputData.floatData;
            // Waypoints for stages already left are dropped; if one remains it becomes the target
            // with stop distance 0, otherwise the real target and the input stop distance are
            // used.
            while (_path.Count > 0 && _path[0].stageID != stageID)
                _path.RemoveAt(0);

            if (_path.Count != 0)
            {
                targetPos = _path[0].position;
                policy.stopDistance = 0; // 路径上肯定是要继续寻路的，所以这里要设stopDistance为0
            }
            if (agent == null)
            {
                agent = FFFight.NavigationAgent.Alloc(posiotion, targetPos, policy);
                _behavior.CurrentNavigationAgent = agent;
            }
            else
            {
                // A target shift of more than 0.1 counts as displacement; a completed agent keeps
                // going only in that case.
                bool isDisplacement = (agent.GetTarget() - targetPos).magnitude > 0.1f;
                if (agent.IsComplete() && !isDisplacement) return BevRunningStatus.Finish;

                // 更新目标位置
                agent.OnMoved(posiotion);
                agent.UpdateTargetPos(deltaTime, targetPos, isDisplacement);
            }
            // 和导航网格发生碰撞时也会获取到最终的坐标，不需要再关心碰撞问题
            var dest = agent.MoveStep(_behavior.Host.MoveSpeed * deltaTime);

            // 如果移动了，就发送Move事件
            if (ExtendedFFVector.IsZero(dest - posiotion) == false || _behavior.Host.IsMoving())
            {
                // A zero step is still sent while the host is moving.
                using (var evt = MoveEvent.Create(MoveEvent.Mode.Step, dest - posiotion))
                {
                    _behavior.Host.InputFSMEvent(evt);
                }
            }
            return BevRunningStatus.Executing;
        }

        /// <summary>
        /// Done only on the destination stage and strictly inside the stop distance; e.g. a stop of
        /// 1.5 needs squared distance below 2.25, and a stop of 0 never finishes here.
        /// </summary>
        private bool _IsFinished()
        {
            FFVector3 toTarget = _behavior.InputData.vector3Data - _behavior.Host.Position;
            float distance = _behavior.InputData.floatData;
            if (_behavior.InputData.intData == StageManager.Instance.CurrentStageID &&
                toTarget.sqrMagnitude < (distance * distance))
                return true;
            return false;
        }

    }

    /// <summary>
    /// In the MoveTo sequences this runs after MoveToPosition, so the state returns to None.
    /// </summary>
    class ClearInput : BevNodeTerminal
    {
        AvatarHeroBehaviour _behavior;
        public void SetBehavior(AvatarHeroBehaviour bev)
        {
            _behavior = bev;
        }
        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            _behavior.ClearInput();
            return BevRunningStatus.Finish;
        }
    }

}
