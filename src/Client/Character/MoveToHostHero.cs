/*
 * Behaviour-tree leaf that walks a robot hero back to the host player's leader. It qualifies while
 * a move is in progress or while the robot is farther from the leader than the configured start
 * distance. Entry creates a MoveToAllocatedPos processor aimed at the leader, and each execute
 * tick sends the host a Step MoveEvent toward the processor's output until the processor reports
 * Finished. Exit disposes the processor.
 */
using UnityEngine;
using Unique;

namespace Client.Character
{
	internal class MoveToHostHero : BevNodeTerminal {

        RobotAvatarHeroBehaviour _behavior;
        CALTAVIA.MoveToAllocatedPos _processer;

        CALTAVIA.FFVector3 GetPosition()
        {
            return _behavior.Host.Position;
        }

        /// <summary>
        /// Squared once at construction so NeedMove can compare with sqrMagnitude; e.g. a start
        /// distance of 5 gives 25.
        /// </summary>
        float start_run_distance_sqr = CALTAVIA.Config.coopbattleconst.robot_run_to_host_start_distance * CALTAVIA.Config.coopbattleconst.robot_run_to_host_start_distance;
        float end_run_distance_sqr = CALTAVIA.Config.coopbattleconst.robot_run_to_host_end_distance;
        Hero _hostHero;

        CALTAVIA.FFVector3 GetHostHeroPosition()
        {
            return CALTAVIA.Singleton<HeroManager>.Instance.GetHostLeader().Position;
        }
        
        /// <summary>
        /// Stays true while a processor exists, so a move in progress is not dropped when the robot
        /// comes back within range.
        /// </summary>
        bool NeedMove()
        {
            // 离主角较远
            return _processer != null || (GetPosition() - GetHostHeroPosition()).sqrMagnitude > start_run_distance_sqr;
        }
        public void SetBehavior(RobotAvatarHeroBehaviour behavior)
        {
	        _behavior = behavior;
	        
        }


        protected override bool _DoEvaluate()
        {
	        return NeedMove();
        }

        protected override void _DoEnter()
        {
	        _hostHero = CALTAVIA.Singleton<HeroManager>.Instance.GetHostLeader();

	        _processer = CALTAVIA.MoveToAllocatedPos.Create(_behavior.Host, _hostHero, end_run_distance_sqr);
	        _processer.Start(CALTAVIA.MoveToTargetStrategy.Navigation);

        }

        protected override void _DoExit(BevRunningStatus status)
        {
	        if (_processer != null)
	        {
		        _processer.Dispose();
		        _processer = null;
	        }
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
	        // 取主角
	        if (!_hostHero.IsAvatar())
	        {
		        // When the stored leader is no longer the avatar, the processor is retargeted at
		        // the current host leader and restarted.
		        _hostHero = CALTAVIA.Singleton<HeroManager>.Instance.GetHostLeader();
		        _processer.SetData(_behavior.Host, _hostHero, end_run_distance_sqr);
		        _processer.Start(CALTAVIA.MoveToTargetStrategy.Navigation);
	        }
	        
	        var dest = _processer.Tick(deltaTime);
	        
	        // 是否已经到达终点位置
	        if (_processer.Finished)
	        {
		        _processer.Stop();
		        return BevRunningStatus.Finish;
	        }
	        
	        using (var evt = MoveEvent.Create(MoveEvent.Mode.Step, dest - GetPosition()))
	        {
		        _behavior.Host.InputFSMEvent(evt);
	        }

	        
	        return BevRunningStatus.Executing;
        }

    }

   
}
