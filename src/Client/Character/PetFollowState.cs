/*
 * Walks a pet back toward its master and then to a random resting spot near it. On entry it saves
 * the pet's move speed and starts in Follow, closing in on the master while farther than the
 * follow radius and teleporting when more than maxDistance away. Within the radius it picks a spot
 * around the master and switches to WaitToIdle, moving there at a reduced speed and animation
 * rate. From there it goes to PetIdleState on arrival, or back to Follow if the master moves
 * beyond twice the radius; leaving the state restores the saved speed.
 */
using CALTAVIA;
using UnityEngine;

namespace Client.Character
{
    public class PetFollowState : CharacterFSMState
    {
        private Pet pet;
        private CALTAVIA.FFVector3 randomIdlePosition;
        private FollowState state;
        /// <summary>
        /// Pet speed saved on entry; it is put back when Follow resumes and when the state exits.
        /// </summary>
        private float cacheMoveSpeed = 8;
        /// <summary>
        /// Speed and animation factor in WaitToIdle: a saved speed of 8 becomes 2.4.
        /// </summary>
        private float waitIdleMoveRatio = 0.3f;
        private float maxDistance = 20.0f;//主人与宠物的最大距离

        private enum FollowState
        {
            Follow,
            WaitToIdle,
        }

        public PetFollowState(Character content)
            : base(content, CharacterFSMStateType.PET_FOLLOW)
        {
        }


        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State lastState)
        {
            pet = Content as Pet;
            CALTAVIA.Global.Assert(pet != null);
            cacheMoveSpeed = pet.MoveSpeed;

            state = FollowState.Follow;
            pet.PlayAnimation(pet.MoveAction, 0, 0.2f, 1, true);
        }

        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State nextState)
        {
            pet.MoveSpeed = cacheMoveSpeed;
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoEvent(Unique.FSM.Event e)
        {
            CharacterFSMEventType fsmStype = (CharacterFSMEventType)e.ID;
            switch (fsmStype)
            {
                case CharacterFSMEventType.Pet_Idle: return new PetIdleState(Content);

            }
            return this;
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoTick(float deltaTime)
        {
            // Nothing happens while the pet or its master is gone; the pet's own tick handles its
            // removal.
            if (pet == null || pet.destroyed || pet.IsMasterNullOrDestroyed())
            {
                return this;
            }
            else
            {
                if (state == FollowState.Follow)
                {
                    return Follow(deltaTime);
                }
                else if (state == FollowState.WaitToIdle)
                {
                    return WaitToIdle(deltaTime);
                }
            }
            return this;
        }

        private Unique.FSM.FiniteStateMachine<Character>.State Follow(float deltaTime)
        {
            if (pet.IsAwayFromMaster(1))
            {
                CALTAVIA.FFVector3 masterPos = pet.Master.Position;
                // The target is raised by the pet's height offset, so the offset also covers the
                // vertical gap.
                masterPos.y += pet.GetOffsetY();
                CALTAVIA.FFVector3 offset = masterPos - pet.Position;

                // 距离超过一定的距离就直接传送
                if(offset.magnitude > maxDistance)
                {
                    // Beyond maxDistance the pet jumps to a new spot around the master instead of
                    // walking.
                    pet.Position = pet.GetRandomPositionAroundMaster();
                    return this;
                }

                float followRadius = pet.GetFollowRadius();
                // The pet aims to stop short of the master by half the follow radius: 5 units away
                // with a radius of 2 means moving 4.
                offset = offset.normalized * (offset.magnitude - followRadius * 0.5f);
                Move(offset, deltaTime);
            }
            else
            {
                // The resting spot is picked once, on entering WaitToIdle, and kept until arrival.
                randomIdlePosition = pet.GetRandomPositionAroundMaster();
                state = FollowState.WaitToIdle;
                pet.MoveSpeed = cacheMoveSpeed * waitIdleMoveRatio;
                pet.PlayAnimation(pet.MoveAction, 0, 0f, waitIdleMoveRatio, true);
            }
            return this;
        }
        private Unique.FSM.FiniteStateMachine<Character>.State WaitToIdle(float deltaTime)
        {
            // Leaving WaitToIdle needs twice the radius while Follow ends within one radius, so
            // small master moves do not switch states back and forth.
            if (pet.IsAwayFromMaster(2))
            {
                state = FollowState.Follow;
                pet.MoveSpeed = cacheMoveSpeed;
                pet.PlayAnimation(pet.MoveAction, 0, 0f, 1, true);
            }
            else
            {
                CALTAVIA.FFVector3 offset = randomIdlePosition - pet.Position;
                // Being within 0.1 units of the resting spot counts as arrival.
                if (offset.magnitude < 0.1f)
                {
                    return new PetIdleState(Content);
                }
                Move(offset, deltaTime);
            }
            return this;
        }

        private void Move(CALTAVIA.FFVector3 dir, float deltaTime)
        {
            Content.TweenRotation(CALTAVIA.FFRotation1.LookAt(dir), 0.05f);
            CALTAVIA.FFVector3 offset = dir;
            // A step is at most MoveSpeed times frame time and shorter when the target is closer,
            // so the pet does not overshoot. The position is written directly, without
            // PhysicsMove.
            float distance = Content.MoveSpeed * deltaTime;
            if (dir.magnitude > distance)
            {
                offset = dir.normalized * distance;
            }

            Content.Position = Content.Position + offset;
        }



      
    }
}
