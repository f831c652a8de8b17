/*
 * Drives the camera while it follows a target. Each tick it reads the follow target and, during
 * auto fight, may shift the aim point and field of view toward a weighted center of allies and
 * nearby enemy monsters. It then hands the result to the camera's follow tick, and in town it
 * turns the camera behind a hero who moves without manual input. Entering caches the follow
 * smoothing and subscribes to player-control and fight start/end events; exiting restores the
 * smoothing and FOV and removes those handlers, so the two must stay paired. Auto-fight movement
 * is a small phase machine in cameraState, and cameraLastTargetPosition plus cameraMoveOffset make
 * each phase switch glide instead of jump.
 */
using System.Collections.Generic;
using Client;
using Client.Character;
using Client.StageUnits;
using Unique.FSM;
using Unique.StageUnits;

namespace Unique.Cameras
{
    /// <summary>
    /// 相机跟随状态
    /// </summary>
    public class FollowState : FSMState
    {
        private float           orgFollowSmoothTime;
        /// <summary>
        /// Idle time without player control after which a manual camera drifts back to the
        /// auto-fight aim; reset in _OnPlayerControl and advanced only while cameraState is MANUAL.
        /// </summary>
        private Counter         cameraIdleTimer = new Counter(CALTAVIA.Config.fight.camera.autoFightRecoverTime);
        /// <summary>
        /// Auto-fight camera phase; it starts in AUTO_FIGHT so the weighted aim is used at once.
        /// </summary>
        private CameraAutoFightState cameraState = CameraAutoFightState.AUTO_FIGHT;
        /// <summary>
        /// Aim point actually passed to the follow tick in the previous frame, which can differ
        /// from the target's real position during auto fight; each glide starts from it.
        /// </summary>
        private UnityEngine.Vector3  cameraLastTargetPosition = UnityEngine.Vector3.zero;
        /// <summary>
        /// Gap between the old aim point and the new one when a glide starts; it is scaled by the
        /// glide timer's remaining fraction and added to the aim point until it shrinks to zero.
        /// </summary>
        private UnityEngine.Vector3  cameraMoveOffset = UnityEngine.Vector3.zero;
        private float           cameraMoveSpeed = CALTAVIA.Config.fight.camera.autoFightMoveSpeed;
        /// <summary>
        /// Glide duration timer, set to the offset length divided by cameraMoveSpeed.
        /// </summary>
        private Counter         cameraMoveTimer = new Counter(0);

        /// <summary>
        /// Fight status seen at the last resync; a change during battle makes _DoTick call
        /// _UpdateFightStatus again.
        /// </summary>
        private CALTAVIA.FightStatus  preFightStatus = CALTAVIA.FightStatus.Manual;
        /// <summary>
        /// True once auto rotation has issued a relative rotation, so that rotation can be settled
        /// once when auto movement stops.
        /// </summary>
        private bool _isInAutoRotation = false;
        /// <summary>
        /// Start value of the current FOV transition, interpolated toward newFOV by _UpdateFOV.
        /// </summary>
        private float originalFOV = 0.0f;
        /// <summary>
        /// Also compared with debugFOV in _DoTick to tell whether a return to the baseline FOV is
        /// still needed.
        /// </summary>
        private float newFOV = 0.0f;
        /// <summary>
        /// Wait between auto-fight FOV recalculations.
        /// </summary>
        private Counter fovCheckCD = new Counter(0);
        /// <summary>
        /// Running FOV transition; its length is set in _SetFOV.
        /// </summary>
        private Counter fovTransitionTime = new Counter(0);
        /// <summary>
        /// Baseline FOV, overwritten in the constructor with the camera's FOV at that moment; it is
        /// restored outside auto fight and on exit.
        /// </summary>
        private float debugFOV = 35.0f;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="content"></param>
        public FollowState(SmartCamera content) : base(content, CameraFSMStateType.Follow)
        {
            // Marked as already run out, so the first auto-fight tick recalculates the FOV instead
            // of waiting a full checkCD.
            this.fovCheckCD.Redefine(CALTAVIA.Config.fight.camera.checkCD);
            this.fovCheckCD.Exceed();

            // Zero length and run out, so _UpdateFOV does nothing until _SetFOV starts a
            // transition.
            fovTransitionTime.Redefine(0.0f);
            fovTransitionTime.Exceed();

            debugFOV = this.Content.GetFOV();
        }

        /// <summary>
        /// 重置
        /// </summary>
        protected override void _OnReset()
        {
     
        }

        /// <summary>
        /// 进入
        /// </summary>
        /// <param name="e"></param>
        /// <param name="lastState"></param>
        protected override void _OnEnter(Event e, FiniteStateMachine<SmartCamera>.State lastState)
        {
            // Saved so _OnExit can put back the smoothing that this state overrides below.
            this.orgFollowSmoothTime = this.Content.FollowSmoothTime;
            // Must be removed in _OnExit; otherwise a discarded state would keep receiving control
            // callbacks.
            HostPlayerController.OnControl += this._OnPlayerControl;

            ITransformObject target = this.Content.GetFollowTarget();
            // The idle timer is run out, so if the phase were MANUAL, the next auto-fight tick
            // would start returning to the auto aim straight away.
            this.cameraIdleTimer.Exceed();
            if (target != null)
            {
                // Seeds the glide start with the real position, so the first glide does not start
                // from the zero vector.
                this.cameraLastTargetPosition = target.GetPosition();
            }

            // Picks the initial smoothing: in battle it comes from the fight status, otherwise the
            // main-city value is used.
            if (CALTAVIA.Singleton<CALTAVIA.Game.Game>.Instance.IsInBattle())
                this._UpdateFightStatus();
            else
                this._UpdateMainCityStatus();

            // Subscribes only when a fight manager exists at entry; _OnExit makes the same check
            // before removing the handlers.
            if (CALTAVIA.Bean<CALTAVIA.Fight.UnityFightMan>.Instance != null)
            {
                CALTAVIA.Bean<CALTAVIA.Fight.UnityFightMan>.Instance.OnStartFight += this._UpdateFightStatus;
                CALTAVIA.Bean<CALTAVIA.Fight.UnityFightMan>.Instance.OnEndFight += this._UpdateMainCityStatus;
            }
        }

        /// <summary>
        /// Called on entry outside battle and at each fight end.
        /// </summary>
        private void _UpdateMainCityStatus()
        {
            this.Content.FollowSmoothTime = 0.0f;
        }

        /// <summary>
        /// Caches the host player's fight status and picks the follow smoothing for it; a status
        /// that is neither auto nor Manual leaves the smoothing unchanged.
        /// </summary>
        private void _UpdateFightStatus()
        {
            this.preFightStatus = PlayerManager.Instance.GetHostPlayer().GetFightStatus();
            if (this._IsAutoAttack(this.preFightStatus))
            {
                this.Content.FollowSmoothTime = CALTAVIA.Config.fight.camera.autoFightFollowSmoothTime;
            }
            else if (this.preFightStatus == CALTAVIA.FightStatus.Manual)
            {
                this.Content.FollowSmoothTime = CALTAVIA.Config.fight.camera.manual_fight_follow_smooth_time;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="e"></param>
        /// <param name="nextState"></param>
        protected override void _OnExit(Event e, FiniteStateMachine<SmartCamera>.State nextState)
        {
            // Puts back the baseline FOV with zero transition time, ending any auto-fight zoom.
            this.Content.SetFOV(this.debugFOV, 0.0f);
            this.Content.FollowSmoothTime = this.orgFollowSmoothTime;
            // Mirrors each subscription made in _OnEnter.
            HostPlayerController.OnControl -= this._OnPlayerControl;

            if (CALTAVIA.Bean<CALTAVIA.Fight.UnityFightMan>.Instance != null)
            {
                CALTAVIA.Bean<CALTAVIA.Fight.UnityFightMan>.Instance.OnStartFight -= this._UpdateFightStatus;
                CALTAVIA.Bean<CALTAVIA.Fight.UnityFightMan>.Instance.OnEndFight -= this._UpdateMainCityStatus;
            }
        }

        /// <summary>
        /// 事件处理
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override FiniteStateMachine<SmartCamera>.State _DoEvent(Event e)
        {
            // Each listed event swaps in a new state built on the same camera; any other event
            // keeps this one.
            switch ((CameraFSMEventType)e.ID)
            {
                case CameraFSMEventType.Stay:
                    return (new StayState(this.Content));
                case CameraFSMEventType.SideScrolling:
                    return (new SideScrollingState(this.Content));
                case CameraFSMEventType.Zoom:
                    return (new ZoomState(this.Content));
                case CameraFSMEventType.DelayedFollow:
                    return (new DelayedFollowState(this.Content));
                case CameraFSMEventType.EnterArena:
                    return (new ArenaCameraState(this.Content));
            }

            return this;
        }

        /// <summary>
        /// 每帧执行处理
        /// </summary>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        protected override FiniteStateMachine<SmartCamera>.State _DoTick(float deltaTime)
        {
            ITransformObject target = this.Content.GetFollowTarget();
            // Losing the target, or the target being destroyed, hands control to StayState.
            if (target == null || target.IsDestroyed) return (new StayState(this.Content));

            UnityEngine.Vector3 pos         = target.GetPosition();
            UnityEngine.Quaternion rot      = target.GetRotation().ToQuaternion();

            float followDistance = this.Content.GetFollowDistance();

            // used in autofight
            Client.Character.HostPlayer hostPlayer = Client.Character.PlayerManager.Instance.GetHostPlayer();
            
            // Checked every frame because the fight status can change without an event;
            // _UpdateFightStatus refreshes preFightStatus, so this block runs once per change.
            if (this.preFightStatus != hostPlayer.GetFightStatus() && CALTAVIA.Singleton<CALTAVIA.Game.Game>.Instance.IsInBattle())
            {
                this._UpdateFightStatus();
                if (this.preFightStatus == CALTAVIA.FightStatus.Manual)
                {
                    this.Content.RedefineSmoothTime(CALTAVIA.Config.fight.camera.autoFightFollowSmoothTime);
                }
            }

            // Weighted focus defaults to on when no stage is loaded; a stage template can turn it
            // off.
            bool useWeightCameraFocus = true;
            if (CALTAVIA.Fight.StageManager.Instance.CurrentStage != null)
            {
                useWeightCameraFocus = CALTAVIA.Fight.StageManager.Instance.CurrentStage.template.UseWeightCameraFocus;
            }

            //自动战斗时，镜头移动
            //  1. 有monster存在，视角对准 敌我阵型中心点
            //  2. 自动战斗但monster死亡，镜头缓慢跟随移动
            //  3. 手动操作时，镜头0.5秒后恢复原位
            if (useWeightCameraFocus && this._IsAutoAttack(this.preFightStatus) && target == hostPlayer.CurrentLeader.GetSimpleTransform() &&
                  hostPlayer.IsEnabled())
            {
                // The weighted aim applies only when following the host player's current leader
                // and the player is enabled; pos may be replaced by the auto-fight aim point here.
                this._UpdateAutoFightCamera(hostPlayer, deltaTime, ref pos);
            }
            else
            {
                // Outside weighted auto fight, this starts one transition back to debugFOV;
                // because _SetFOV stores debugFOV in newFOV, the difference is zero on later ticks
                // and the transition is not restarted.
                float diff = this.newFOV - this.debugFOV;
                if (!ExtendedFloat.IsZero(diff))
                {
                    this._SetFOV(this.debugFOV);
                }
            }

            // Runs after the branch above, so a transition started this frame already advances
            // now.
            this._UpdateFOV(deltaTime);

            // @brief Re-enable follow target
            this.Content.TickFollowTarget(deltaTime, pos, rot, followDistance);
            // Stores the aim point actually used, which _OnPlayerControl and the glides measure
            // from.
            this.cameraLastTargetPosition = pos;

            // @brief If in town, auto rotate camera.
            Hero host = CALTAVIA.Singleton<HeroManager>.Instance.GetHostLeader();
            // Auto rotation runs only while the host leader is in town.
            if (host != null && host.IsInTown)
            {
                this._AutoRotationCamera(host, target);
            }

            return this;
        }

        /// <summary>
        /// Interpolates from originalFOV to newFOV by the timer's normalized progress and applies
        /// the result with zero camera-side time, since this timer already paces the change.
        /// </summary>
        private void _UpdateFOV(float deltaTime)
        {
            if (this.fovTransitionTime.IsNotExceed())
            {
                if (!this.fovTransitionTime.Increase(deltaTime))
                {
                    float fov = UnityEngine.Mathf.Lerp(this.originalFOV, this.newFOV, this.fovTransitionTime.CurrentNormalized);

                    this.Content.SetFOV(fov, 0.0f);
                }
            }
        }

        /// <summary>
        /// Starts a FOV transition from the camera's current FOV. The duration is the FOV change
        /// divided by zoomOut when widening and by zoomIn when narrowing; for example, 35 to 50
        /// with zoomOut 15 takes 1 second.
        /// </summary>
        private void _SetFOV(float fov)
        {
            this.originalFOV = this.Content.GetFOV();
            this.newFOV = fov;

            float time = 0.0f;
            if (this.newFOV > this.originalFOV)
                time = UnityEngine.Mathf.Abs(this.newFOV - this.originalFOV)/CALTAVIA.Config.fight.camera.zoomOut;
            else
                time = UnityEngine.Mathf.Abs(this.newFOV - this.originalFOV)/CALTAVIA.Config.fight.camera.zoomIn;

            this.fovTransitionTime.Redefine(time);
        }

        /// <summary>
        /// While the hero moves on its own (not by manual movement or a joystick click), turns the
        /// camera's relative yaw to the hero's yaw at autoRotateCameraSpeed degrees per second;
        /// pitch and roll of the relative rotation are kept.
        /// </summary>
        private void _AutoRotationCamera(Client.Character.Hero host, ITransformObject target)
        {
            if (host.IsMoving()
                && !host.IsManuallyMoving()
                && !VirtualJoystick.IsAnyClick())
            {
                CALTAVIA.FFRotation1 heroRotation = target.GetRotation();
                CALTAVIA.FFVector3 srcEuler = heroRotation.ToEuler();
                UnityEngine.Quaternion fromRot = this.Content.GetFollowRelativeRotation();
                UnityEngine.Vector3 euler = fromRot.eulerAngles;
                // Shortest yaw gap: a camera at 350 and a hero at 10 give 340, which folds to 20,
                // so at a speed of 40 the turn takes 0.5 seconds.
                float diff = UnityEngine.Mathf.Abs(euler.y - srcEuler.y) % 360;

                if (diff > 180f)
                {
                    diff = 360 - diff;
                }

                euler.y = srcEuler.y;

                // Gaps of 1 degree or less are ignored, so tiny drift does not retarget the
                // rotation every frame.
                if (diff > 1f)
                {
                    float time = diff / CALTAVIA.Config.fight.camera.autoRotateCameraSpeed;
                    this.Content.SetFollowRelativeRotation(UnityEngine.Quaternion.Euler(euler), time);
                    this._isInAutoRotation = true;
                }
            }
            else if (this._isInAutoRotation)
            {
                // When auto movement stops, the relative rotation is set to the camera's current
                // rotation with no transition, so the follow rotation matches where the camera
                // already points.
                this.Content.SetFollowRelativeRotation(this.Content.GetQuaternion(), 0);
                this._isInAutoRotation = false;
            }
        }

        /// <summary>
        /// AutoAttack and AutoSkill count as auto fight; _OnPlayerControl tests the same two values
        /// inline.
        /// </summary>
        private bool _IsAutoAttack(CALTAVIA.FightStatus status)
        {
            return status == CALTAVIA.FightStatus.AutoAttack || status == CALTAVIA.FightStatus.AutoSkill ;
        }

        /// <summary>
        /// 根据怪物、队友的分布，计算一个显示范围最大的中心点
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        private UnityEngine.Vector3 _CalcAutoFightPosition(Player player)
        {
            // Weighted average: each contributor adds its weight w to the total and w times its
            // position to the sum, and the sum is divided by the total at the end. For example,
            // the host with weight 1 at (0,0,0) and one monster with weight 1 at (4,0,0) give
            // (2,0,0).
            ITransformObject targetHost = this.Content.GetFollowTarget();
            CALTAVIA.FFVector3 targetPos = this.Content.GetPosition();

            // A zero host weight is replaced by 1, so the host always counts.
            float weight        = ExtendedFloat.IsZero(CALTAVIA.Config.fight.camera.hostPlayerWeight) ? 1.0f : CALTAVIA.Config.fight.camera.hostPlayerWeight;
            UnityEngine.Vector3 center      = weight * (UnityEngine.Vector3)targetHost.GetPosition();        //计算的中心点
            BattleStageUnit enemyMonster    = null;

            // 队友的阵型中心位置，权重为 该队友奇侠的auto_fight_camera_weight
            for (int i = 0; i < Client.Character.Player.HeroNum; ++i)
            {
                Hero friendHero = player.GetHero(i);
                if (friendHero == null || friendHero.HPIsZero() || friendHero.IsOffBattle())     //没有空位，没有挂
                {
                    continue;
                }

                // The followed hero contributes its current living enemy with targetMonsterWeight
                // instead of its own weight; its own position is already counted through the host
                // term.
                if (friendHero.GetSimpleTransform() == targetHost)
                {
                    enemyMonster = friendHero.Behavior.GetCurrentEnemyUnit();
                    if (enemyMonster != null && enemyMonster.Character != null && !enemyMonster.Character.IsDead())
                    {
                        weight += CALTAVIA.Config.fight.camera.targetMonsterWeight;
                        center += CALTAVIA.Config.fight.camera.targetMonsterWeight * (UnityEngine.Vector3)enemyMonster.GetPosition();
                    }
                }
                else
                {
                    weight += friendHero.Data.Conf.auto_fight_camera_weight;
                    center += (UnityEngine.Vector3)friendHero.Position * (float)friendHero.Data.Conf.auto_fight_camera_weight;
                }
            }

            var monsterDict = CALTAVIA.Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeMonster);
            Dictionary<int, StageUnit>.Enumerator monsterIter = monsterDict.GetEnumerator();
            int maxRecordNum = 0;
            while (monsterIter.MoveNext())
            {
                Client.StageUnits.Monster monster = monsterIter.Current.Value as Client.StageUnits.Monster;
                if (monster == null || monster.Character == null || !monster.Character.Targetable) continue;
                if (monster.Character.IsDead() || monster.CreatedByAnim || !monster.IsEnemy()) continue;
                // Skips the followed hero's enemy, which was already weighted above.
                if (enemyMonster != null && enemyMonster == monster)
                    continue;

                CALTAVIA.FFVector3 monsterPos = monster.GetPosition();
                CALTAVIA.FFVector3 hostPos    = targetHost.GetPosition();
                // search all visible monsters around, in order to calculate the center position and minimum scale.
                // actually when monsters default count is great, we can fing the best center position by some algorithm,
                // but to simplify , just calculate a average center position roughly.
                if (CALTAVIA.FFVector3.Distance(monsterPos, hostPos) < CALTAVIA.Config.fight.camera.searchMonsterRadius)
                {
                    // Each monster within searchMonsterRadius of the target adds
                    // noTargetMonsterWeight.
                    weight += CALTAVIA.Config.fight.camera.noTargetMonsterWeight;
                    center += (UnityEngine.Vector3)monsterPos * CALTAVIA.Config.fight.camera.noTargetMonsterWeight;
                    // The count is checked after the monster is added, so up to
                    // noTargetMonsterMaxCount plus one monsters are counted; with a limit of 2,
                    // the third is added and then the loop stops.
                    if (++maxRecordNum > CALTAVIA.Config.fight.camera.noTargetMonsterMaxCount)
                        break;
                }
            }
            
            //上限：玩遮挡住玩家前方半格
            UnityEngine.Vector3 newPos = center / weight;
            UnityEngine.Vector3 host = targetHost.GetPosition();
            // Clamps the aim to maxDistanceFromHost in the same direction; with a limit of 1,
            // (2,0,0) from a host at the origin becomes (1,0,0).
            if (UnityEngine.Vector3.Distance(newPos, host) > CALTAVIA.Config.fight.camera.maxDistanceFromHost)
            {
                newPos = (newPos - host).normalized * CALTAVIA.Config.fight.camera.maxDistanceFromHost + host;
            }
            
            return newPos;
        }

        /// <summary>
        /// 根据自己队友的位置与镜头注视点的夹角 计算一个显示范围最大的角度
        /// </summary>
        /// <param name="player">当前玩家</param>
        /// <param name="lookat">注视点</param>
        /// <returns></returns>
        private float _CalcAutoFightFOV(Player player, UnityEngine.Vector3 lookat)
        {
            // The result starts at minFOV and can only widen: the half-angle begins at minFOV/2,
            // each point's angle (capped at maxFOV/2) can raise it, and the return doubles it.
            float maxDegree = CALTAVIA.Config.fight.camera.minFOV / 2.0f;  //半水平FOV
            ITransformObject targetHost = this.Content.GetFollowTarget();
            UnityEngine.Vector3 position = this.Content.GetPosition();
            BattleStageUnit enemyMonster = null;
            // Collects ally positions, the followed hero's enemy and nearby enemy monsters, much
            // like _CalcAutoFightPosition but without weights.
            using (var list = CALTAVIA.TempList<UnityEngine.Vector3>.Alloc())
            {
                for (int i = 0; i < Client.Character.Player.HeroNum; ++i)
                {
                    Hero friendHero = player.GetHero(i);
                    if (friendHero == null || friendHero.HPIsZero() || friendHero.IsOffBattle())     // ignore abandon index or dead.
                    {
                        continue;
                    }
                    if (friendHero.GetSimpleTransform() == targetHost)
                    {
                        enemyMonster = friendHero.Behavior.GetCurrentEnemyUnit();
                        if (enemyMonster != null)
                        {
                            list.Add(enemyMonster.GetPosition());
                        }
                    }
                    else
                        list.Add(friendHero.Position);
                }

                var monsterDict = CALTAVIA.Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeMonster);
                Dictionary<int, StageUnit>.Enumerator monsterIter = monsterDict.GetEnumerator();
                while (monsterIter.MoveNext())
                {
                    Client.StageUnits.Monster monster = monsterIter.Current.Value as Client.StageUnits.Monster;
                    if (monster == null || monster.Character == null) continue;

                    if (monster == enemyMonster || monster.Character.IsDead() || monster.CreatedByAnim || !monster.IsEnemy())
                        continue;
                    CALTAVIA.FFVector3 monsterPos = monster.GetPosition();
                    CALTAVIA.FFVector3 hostPos = targetHost.GetPosition();
                    if (CALTAVIA.FFVector3.Distance(monsterPos, hostPos) < CALTAVIA.Config.fight.camera.searchMonsterRadius)
                    {
                        list.Add(monsterPos);
                    }
                }
                
                // Works in the horizontal plane only, so the result is a horizontal angle.
                position.y = 0.0f;
                lookat.y = 0.0f;

                // 镜头到角色连线
                var line1 = lookat - position;
                float mag1 = line1.magnitude;
                // With the camera straight above the aim point there is no direction to measure
                // from, so minFOV is returned.
                if (ExtendedFloat.IsZero(mag1))
                {
                    return 2 * maxDegree;
                }

                // 采用cos计算水平FOV
                for (int i = 0; i < list.Count; ++i)
                {
                    var character = list[i];
                    character.y = 0.0f;
                    var line2 = character - position;   // 镜头到人物
                    float mag2 = line2.magnitude;
                    // Points straight below the camera are skipped for the same reason.
                    if (ExtendedFloat.IsZero(mag2))
                    {
                        continue;
                    }
                    float dot = UnityEngine.Vector3.Dot(line1, line2);
                    // Angle between camera-to-aim and camera-to-point; a point 20 degrees off the
                    // aim line asks for a 40-degree FOV.
                    float cos = dot / (mag1 * mag2);
                    float radian = UnityEngine.Mathf.Acos(cos);
                    float degree = 57.29578f * radian;  // 弧度制转角度制
                    if (degree > CALTAVIA.Config.fight.camera.maxFOV / 2.0f)
                    {
                        degree = CALTAVIA.Config.fight.camera.maxFOV / 2.0f;
                    }
                    if (maxDegree < degree)
                    {
                        maxDegree = degree;
                    }
                }
            }

            return 2 * maxDegree;
        }

        /// <summary>
        /// Handles player input during auto fight: it restarts the idle countdown and, unless the
        /// camera is already manual or heading there, starts a glide from the last aim point back
        /// to the real target position.
        /// </summary>
        private void _OnPlayerControl()
        {
            Client.Character.HostPlayer hostPlayer = Client.Character.PlayerManager.Instance.GetHostPlayer();
            CALTAVIA.FightStatus fightStatus = hostPlayer.GetFightStatus();
            if (fightStatus == CALTAVIA.FightStatus.AutoAttack || fightStatus == CALTAVIA.FightStatus.AutoSkill)
            {
                this.cameraIdleTimer.Reset();     //重置计时
                if (this.cameraState != CameraAutoFightState.MANUAL && this.cameraState != CameraAutoFightState.MOVE_TO_MANUAL)
                {
                    this.cameraState = CameraAutoFightState.MOVE_TO_MANUAL;
                    ITransformObject targetHost = this.Content.GetFollowTarget();
                    if (targetHost == null)
                    {
                        // With no target the glide has zero length, so MOVE_TO_MANUAL can finish
                        // on the next tick.
                        this.cameraMoveTimer.Redefine(0);
                        return;
                    }
                    var oldPos = this.cameraLastTargetPosition;
                    var newPos = targetHost.GetPosition();
                    this.cameraMoveOffset = oldPos - (UnityEngine.Vector3)newPos;
                    // For example, an offset of 6 units at cameraMoveSpeed 3 gives a 2-second
                    // glide.
                    this.cameraMoveTimer.Redefine(this.cameraMoveOffset.magnitude / this.cameraMoveSpeed);
                }
            }
        }
        
        /// <summary>
        /// Advances the auto-fight phase and may overwrite targetPos. MANUAL keeps the real
        /// position until idle time runs out, the two MOVE phases glide by a shrinking offset, and
        /// AUTO_FIGHT aims at the weighted center and refits the FOV from time to time.
        /// </summary>
        private void _UpdateAutoFightCamera(Client.Character.HostPlayer hostPlayer, float deltaTime, ref UnityEngine.Vector3 targetPos)
        {
            if (this.cameraState == CameraAutoFightState.MANUAL)
            {
                if (this.cameraIdleTimer.Increase(deltaTime))
                {
                    this.cameraState = CameraAutoFightState.MOVE_TO_AUTO_FIGHT;
                    var oldPos = this.cameraLastTargetPosition;
                    // The glide back starts at the last aim point, which is the real position
                    // while manual, and ends at the weighted center.
                    var newPos = this._CalcAutoFightPosition(hostPlayer);
                    this.cameraMoveOffset = oldPos - newPos;
                    this.cameraMoveTimer.Redefine(this.cameraMoveOffset.magnitude / this.cameraMoveSpeed);
                }
            }
            else if (this.cameraState == CameraAutoFightState.MOVE_TO_MANUAL || this.cameraState == CameraAutoFightState.MOVE_TO_AUTO_FIGHT)
            {
                if (this.cameraState == CameraAutoFightState.MOVE_TO_AUTO_FIGHT)
                {
                    // The weighted center is recomputed every frame while gliding toward it, so
                    // the glide follows a moving center.
                    targetPos = this._CalcAutoFightPosition(hostPlayer);
                }
                if (!this.cameraMoveTimer.Increase(deltaTime))
                {
                    // RemainNormalized falls toward zero, so the aim moves from the old point to
                    // the destination; halfway through, half the offset is still added.
                    targetPos = targetPos + this.cameraMoveOffset * this.cameraMoveTimer.RemainNormalized;
                }
                else
                {
                    // Advances to the next value of CameraAutoFightState, so the settled phase
                    // must be declared right after each MOVE phase.
                    this.cameraState++;
                }
            }
            else if (this.cameraState == CameraAutoFightState.AUTO_FIGHT)
            {
                targetPos = this._CalcAutoFightPosition(hostPlayer);
                if (this.fovCheckCD.Increase(deltaTime))
                {
                    // The FOV is refitted to the new aim point at most once per checkCD; Reset
                    // restarts that wait.
                    this._SetFOV(this._CalcAutoFightFOV(hostPlayer, targetPos));
                    this.fovCheckCD.Reset();
                }
            }
        }
    }
}
