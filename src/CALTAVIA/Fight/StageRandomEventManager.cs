/*
 * Runs the stage's random events as a singleton ticker. Its constructor subscribes to stage
 * events: stage init rebuilds the trigger list, and stage finalisation or a main-city stage change
 * clears it. Outside battle stages the only trigger registered is a CityDoveRandomEventTrigger.
 * Each Tick polls every trigger for a new event, starts it, and then ticks all running events,
 * exiting and removing those that report done.
 */
using System;
using System.Collections.Generic;
using Client;

namespace CALTAVIA.Fight
{
    public class StageRandomEventManager : Singleton<StageRandomEventManager>, Unique.ITickable, IDisposable
    {
        List<RandomEventTrigger> registered = new List<RandomEventTrigger>();
        List<RandomEvent> runningEvents = new List<RandomEvent>();

        public StageRandomEventManager()
        {
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.StageInited, OnStageInited);
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.StageFinalized, OnStageFinalized);
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.MainCityChangeStage, OnStageFinalized);
        }

        private void OnStageInited(Client.StageEvent e)
        {
            ReInit();
        }

        private void OnStageFinalized(Client.StageEvent e)
        {
            Clear();
        }

        /// <summary>
        /// Clears first, so triggers and running events from the previous stage are deregistered
        /// and exited before new ones are added.
        /// </summary>
        public void ReInit()
        {
            Clear();
            if (!StageManager.Instance.IsBattleStage())
            {           
                registered.Add(new CityDoveRandomEventTrigger());
            }

            for (int i = 0; i < registered.Count; i++)
            {
                registered[i].OnRegister();
            }
        }

        public void Tick(float deltaTime)
        {
            for (int i = 0; i < registered.Count; i++)
            {
                // A non-null result is a new event; it is entered and added here and then ticked
                // in the second loop within the same frame.
                RandomEvent instance = registered[i].CanTrigger();

                if(instance != null)
                {
                    instance.OnEnter();
                    runningEvents.Add(instance);
                }
            }

            for (int i = 0; i < runningEvents.Count; i++)
            {
                var runningEvent = runningEvents[i];
                if(runningEvent.Tick(deltaTime))
                {
                    runningEvent.OnExit();
                    // Stepping i back after RemoveAt keeps the loop on the element that moved into
                    // the freed index.
                    runningEvents.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Triggers are deregistered and running events are exited before both lists are emptied,
        /// so no event is left running without its OnExit.
        /// </summary>
        public void Clear()
        {
            for(int i = 0; i < registered.Count; i++)
            {
                registered[i].OnDeRegister();
            }

            registered.Clear();

            for (int i = 0; i < runningEvents.Count; i++)
            {
                runningEvents[i].OnExit();
            }

            runningEvents.Clear();
        }

        /// <summary>
        /// Removes the three handlers added by the constructor, after clearing.
        /// </summary>
        public void Dispose()
        {
            Clear();
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.StageInited, OnStageInited);
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.StageFinalized, OnStageFinalized);
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.MainCityChangeStage, OnStageFinalized);
        }
    }
}
