/*
 * Keeps a character hidden for a wait time and then revives it. Entry hides the character and
 * starts the state timer with the wait time. When the timer runs out, _Revive stops any
 * transformation and rebuilds the character data. On the next tick, _AfterRevived restores
 * visibility and fires an immediate spawn event for an NPC or a Hero. The state then goes to
 * IdleState, or to DisapperState for a hero that is off battle; it ignores all events.
 */
namespace Client.Character
{
    public class ReviveState : CharacterFSMState
    {
        /// <summary>
        /// Set by _Revive, so the revive and the follow-up work happen on separate ticks.
        /// </summary>
        bool _HasRevive = false;
        private float _WaitTime;
        /// <summary>
        /// Visibility restored after reviving; entry always sets it to true.
        /// </summary>
        bool _Visible = true;
        public ReviveState(Character content,float waitTime)
            : base(content, CharacterFSMStateType.REVIVE)
        {
            _WaitTime = waitTime;
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State lastState)
        {
            _Visible = true;
            Content.Visible = false;
            _HasRevive = false;
            RedefineTimer(_WaitTime);
        }

        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State nextState)
        {
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoEvent(Unique.FSM.Event e)
        {
            // No event can leave this state early, including kill events.
            return this;
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoTick(float deltaTime)
        {
            if (_HasRevive)
            {
                _AfterRevived();
                if (this.Content is Hero)
                {
                    Hero hero = this.Content as Hero;
                    if (hero.IsOffBattle())
                    {
                        return new DisapperState(Content);
                    }
                }
                
                return new IdleState(Content);
            }
            else
            {
                if (IsTimeOut())
                {
                    _Revive();
                }
                return this;
            }
        }

        private void _AfterRevived()
        {
            Content.Visible = _Visible;
            if (Content is Client.Character.NPC)
            {
                // An NPC announces its spawn with its stage unit seen as a Monster; the event is
                // disposed when the using block ends.
                using (CALTAVIA.Fight.MonsterSpawnEvent fightEvent = CALTAVIA.Fight.MonsterSpawnEvent.Create(Content.stageUnit as Client.StageUnits.Monster))
                {
                    CALTAVIA.Singleton<StageEventManager>.Instance.FireEvent(fightEvent, StageEventManager.Usage.Immediate);
                }
            }
            if (Content is Client.Character.Hero)
            {
                // A Hero does the same with its stage unit seen as a HeroUnit.
                using (CALTAVIA.Fight.HeroSpawnEvent fightEvent = CALTAVIA.Fight.HeroSpawnEvent.Create(Content.stageUnit as Client.StageUnits.HeroUnit))
                {
                    CALTAVIA.Singleton<StageEventManager>.Instance.FireEvent(fightEvent, StageEventManager.Usage.Immediate);
                }
            }
        }

        private void _Revive()
        {
            Content.StopTranformationWhenRevive();
            Content.RebuildCharacterData(false);
            _HasRevive = true;
        }
    }
}
