/*
 * Condition that subscribes to one stage event type on build, unsubscribes on stop, and latches
 * true once a matching event arrives. For monster death and spawn events with extra data, only
 * events for the given unit id count. The fight-real-start type instead reads the fight core's
 * flag directly while a fight manager exists.
 */
namespace Unique
{
	using Metadata;
	using UnityEngine;
	using CALTAVIA;

	public class ConditionOnRecieveStageEvent : Condition<OnRecieveStageEventDescriptor> 
	{
		OnRecieveStageEventDescriptor desp;
		bool _recieved = false;
		protected override void _OnBuildCompleted()
		{ 			
			desp = _descriptor;
			Singleton<Client.StageEventManager>.Instance.SubscribeEvent(_descriptor.eventType, _OnRecieveEvent);
		}

		protected override bool _CalculateImpl()
		{
			if(_descriptor.eventType == StageEventType.FightRealStart)
			{
				if( Bean<CALTAVIA.Fight.UnityFightMan>.Instance != null)
				{
					return Bean<CALTAVIA.Fight.UnityFightMan>.Instance.Core.BattleRealStart;
				}
			}
			return _recieved; 
		}

		protected override void _Stop()
		{
			Singleton<Client.StageEventManager>.Instance.UnsubscribeEvent(_descriptor.eventType, _OnRecieveEvent);
		}

		private void _OnRecieveEvent(Client.StageEvent e)
		{
			if(desp.extraData != null)
			{
				if(_descriptor.eventType == StageEventType.MonsterDead)
				{
					CALTAVIA.Fight.MonsterDeadEvent evt = e as CALTAVIA.Fight.MonsterDeadEvent;
					if(evt == null || evt.Info.MonsterID != desp.extraData.unitID)				
						return;
				}
				else if(_descriptor.eventType == StageEventType.MonsterSpawn)
				{
					CALTAVIA.Fight.MonsterSpawnEvent evt = e as CALTAVIA.Fight.MonsterSpawnEvent;
					if(evt == null || evt.monster.UnitId != desp.extraData.unitID)				
						return;
				}
			}

			// Nothing shown sets the flag back to false, so the condition stays true after the
			// first matching event.
			_recieved = true;
		}
	}
}
