/*
 * Idle state for a pet. It plays the stand animation, counts down a random wait, then plays a
 * random idle action. When that action ends, the pet returns to standing and draws a new wait and
 * action. Every tick it also checks the distance to the master and switches to PetFollowState
 * beyond twice the follow radius, as it also does on a Pet_Follow event.
 */
namespace Client.Character
{
    public class PetIdleState : CharacterFSMState
    {
        /// <summary>
        /// Seconds left before the random action starts; it counts down only while no random action
        /// is playing.
        /// </summary>
        private float randomActionTime;
        private string randomActionName;
        private bool playingRandomAction;
        private Pet pet;


        public PetIdleState(Character content)
            : base(content, CharacterFSMStateType.PET_IDLE)
        {
        }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State lastState)
        {
            pet = Content as Pet;
            CALTAVIA.Global.Assert(pet != null);
            pet.PlayAnimation(pet.StandAction, 0, 0.2f, 1, true);
            this.playingRandomAction = false;
            // The wait and the action are drawn on entry and drawn again each time a random action
            // finishes.
            randomActionTime = pet.GetRandomActionTime();
            randomActionName = pet.GetRandomIdleAction();
        }

        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State nextState)
        {

        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoEvent(Unique.FSM.Event e)
        {
            CharacterFSMEventType fsmStype = (CharacterFSMEventType)e.ID;
            switch (fsmStype)
            {
                case CharacterFSMEventType.Pet_Follow: return new PetFollowState(Content);

            }
            return this;
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoTick(float deltaTime)
        {
            if (pet == null)
            {
                return this;
            }

            if (playingRandomAction)
            {
                // The random action counts as finished once the pet is no longer playing it.
                if (!pet.IsPlayingAction(randomActionName))
                {
                    playingRandomAction = false;
                    randomActionTime = pet.GetRandomActionTime();
                    randomActionName = pet.GetRandomIdleAction();
                    pet.PlayAnimation(pet.StandAction, 0, 0.2f, 1, true);
                }
            }
            else
            {
                randomActionTime -= deltaTime;
                // The action starts once the countdown drops below zero and is then polled by
                // name.
                if (randomActionTime < 0)
                {
                    pet.PlayAnimation(randomActionName, 0, 0.2f, 1, true);
                    playingRandomAction = true;
                }
            }


            // The distance check runs every tick, even while a random action is playing.
            if (pet.IsAwayFromMaster(2))
            {
                return new PetFollowState(Content);
            }
            else
            {

                return this;
            }
        }
    }
}
