/*
 * Tracks the player's timed transformation into an NPC appearance. Its state is stored on the
 * DataRun role as the NPC id, the card id and the finish time. Transformation writes these fields;
 * while the transformation is active, it applies the look in the main city and subscribes to the
 * per-second tick. The tick calls StopTransformation once the finish time passes.
 * StopTransformation clears the fields, removes the look and sends a put-off task whose accepted
 * reply raises TransformationFinished.
 */
using Client;
using CALTAVIA.Unity;
using Metadata;
using Client.Character;

namespace CALTAVIA.Game
{
	public class PlayerTransformationMan : Bean<PlayerTransformationMan>
	{
		public FFAction TransformationStart = null;
		public FFAction TransformationFinished = null; 

		#region publuic 

		public int TransformationPresentId() {
			// Returns 0 when no role is loaded, which is the same value as "not transformed".
			return (Singleton<DataRun>.Instance.role == null) ? 0 : Singleton<DataRun>.Instance.role.change_npc_id;
		}


        public bool IsInTransformation()
        {
            // The finish time must be strictly later than now. With finish 1000 and now 1000 this
            // is false.
            return (Singleton<DataRun>.Instance.role != null && Singleton<DataRun>.Instance.role.change_npc_id != 0 
                && Singleton<DataRun>.Instance.role.change_card_finish_time > Bean<TimeMan>.Instance.Now);
        }

        public long TransformLeftTime()
        {
            // Clamped at zero, so a finish time of 990 at now 1000 gives 0.
            long leftTime = Singleton<DataRun>.Instance.role.change_card_finish_time - Bean<TimeMan>.Instance.Now;
            if (leftTime < 0)
                leftTime = 0;
            return leftTime;
        }
        

        public void Transformation(int change_npc_id, int change_card_id, long change_card_finish_time)
		{
            Singleton<DataRun>.Instance.role.change_npc_id = change_npc_id;
            Singleton<DataRun>.Instance.role.change_card_id = change_card_id;
            Singleton<DataRun>.Instance.role.change_card_finish_time = change_card_finish_time;
            // Tasks are told about the new NPC id before the look is applied.
            Bean<TaskMan>.Instance.OnChangeNPCChanged();
            Transformation();
		}

        public void Transformation()
        {
            if (IsInTransformation())
            {
                this._Transformation(Singleton<DataRun>.Instance.role.change_npc_id);
                // Each second OnSecondTick compares the finish time with now.
                Bean<TimeMan>.Instance.SecondTickEvent += OnSecondTick;
                if (TransformationStart != null) TransformationStart();
            }
        }

        private void OnSecondTick()
        {
            if(Singleton<DataRun>.Instance.role.change_npc_id != 0)
            {
                // Stops on the first tick after now has passed the finish time.
                if (Singleton<DataRun>.Instance.role.change_card_finish_time < Bean<TimeMan>.Instance.Now)
                {
                    StopTransformation();
                }
            }
        }

        private void _Transformation(int npcPresentId)
        {
            // The look is applied only in the main city; elsewhere only the role data changes.
            if(Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.MainCity)
            {
                HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
                NPCPresentTemplate npcTemplate = Config.Get<NPCPresentTemplate>(npcPresentId);
                if(hostPlayer != null && npcTemplate != null)
                {
                    hostPlayer.CurrentLeader.Transformation(npcTemplate);
                }
            }
        }

		#endregion

		#region private 

		public void StopTransformation()
		{
            // The local fields are cleared before the server replies, whatever the reply turns out
            // to be.
            Singleton<DataRun>.Instance.role.change_npc_id = 0;
            Singleton<DataRun>.Instance.role.change_card_item_id = 0;
            Singleton<DataRun>.Instance.role.change_card_finish_time = 0;
            Bean<TaskMan>.Instance.OnChangeNPCChanged();
            PauseTransformation();

			// The server is told that the card was put off, and the result arrives in
			// OnTransformationFinished.
			var task = new TaskChangeCardPutOff();
			task.OnFinish(OnTransformationFinished);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}
		
		public void PauseTransformation()
		{
            // Unsubscribes the tick and removes the look but leaves the role data intact, so
            // Transformation() can apply it again later.
            Bean<TimeMan>.Instance.SecondTickEvent -= OnSecondTick;
            if (Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.MainCity)
            {
                HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
                if (hostPlayer != null)
                {
                    hostPlayer.CurrentLeader.StopTransformation();
                }
            }
        }

        private void OnTransformationFinished(NetworkTask t)
        {
            var task = t as TaskChangeCardPutOff;
            // Listeners and ActivityMan are notified only when the server accepted the put-off.
            if (task != null && task.IsAccpeted)
            {
                if (TransformationFinished != null)
                {
                    TransformationFinished();
                }

                Bean<ActivityMan>.Instance.OnChangeNPCIDChanged();
            }
        }
        #endregion
    }

}
