/*
 * Passive skill whose owner is the halo carrier itself, adding an area halo to the event-driven
 * behaviour. TickHalo keeps a membership list in step with the actors inside Radius: newcomers get
 * the enter effects and the halo is registered on them, while leavers get the leave effects and
 * are unregistered. Refresh waits for a start delay (nonzero only in PVP) and runs at most every
 * 0.1 seconds. Once HaloEffectiveTime is over, nobody is collected and every member leaves. Stop
 * removes all members at once.
 */
using Client;
using System.Collections.Generic;
using Unique;

namespace CALTAVIA.Fight
{
    public class PassiveSkill : HaloSkill
    {
        private readonly List<ISkillReceiver> _halos = new List<ISkillReceiver>();
        private readonly List<ISkillReceiver> removeList = new List<ISkillReceiver>();
        private readonly List<ISkillReceiver> addList = new List<ISkillReceiver>();

        /// <summary>
        /// Tracks the halo's lifetime; the constructor redefines it to HaloEffectiveTime.
        /// </summary>
        private readonly Counter haloCounter = new Counter(float.PositiveInfinity);
        /// <summary>
        /// Throttles membership refresh; it is marked exceeded at start and on Stop so the next
        /// tick refreshes at once.
        /// </summary>
        private readonly Counter haloTickCD = new Counter(0.1f);

        private readonly Counter haloStartCool = new Counter(float.PositiveInfinity);


        public PassiveSkill(PassiveSkillData data, ISkillCaster haloCarrier) : base(data, haloCarrier, haloCarrier as ISkillReceiver)
        {
            haloCounter.Redefine(data.data.HaloEffectiveTime);
            haloTickCD.Exceed();

            if (StageManager.Instance.IsPVP() )
            {
                haloStartCool.Redefine(data.StartCoolTime);
            }
            else
            {
                haloStartCool.Redefine(0f);
            }
        }
        public void Stop()
        {
            haloTickCD.Exceed();
            _ResetHalos();
        }

        public void TickHalo(float deltaTime)
        {
            // Neither the lifetime nor the refresh timer advances until the start delay counter
            // reports true.
            if(!haloStartCool.Increase(deltaTime)) return ;
            haloCounter.Increase(deltaTime);

            if(!haloTickCD.Increase(deltaTime)) return;
            haloTickCD.Reset();

            removeList.Clear();
            addList.Clear();

            // Once the lifetime is over, addList stays empty, so every current member is moved to
            // removeList below.
            if (!haloCounter.IsExceed())
            {
                SkillReceiverCollector.Collect(haloCarrier.GetActorPosition(), haloCarrier.GetActorPosition(), haloCarrier, (EffectTargetType)HaloTargetType, EffectAreaType.Circle, Radius, 0f, addList);

                // The collector's result may not include the carrier; the carrier is added when
                // the target type includes Self.
                if (
                    EffectData.IsTargetType((EffectTargetType)HaloTargetType, EffectTargetType.Self)
                    && !addList.Contains(haloCarrier)
                    )
                {
                    addList.Add(haloCarrier);
                }
            }

            for (int i = 0; i < _halos.Count; ++i)
            {
                if (!addList.Contains(_halos[i]))
                {
                    removeList.Add(_halos[i]);
                }
            }

            if (removeList.Count > 0)
            {
                List<EffectData> effectDatas = _data.GetLeaveHaloEffectDatas();
                for (int i = 0; i < removeList.Count; ++i)
                {
                    _halos.Remove(removeList[i]);
                    _ProcessEffectDatas(removeList[i], effectDatas);

                    // Leave effects run before the halo is unregistered from the receiver.
                    removeList[i].GetHaloProcessor().RemoveHalo(ID);
                }

                removeList.Clear();
            }

            if (addList.Count > 0)
            {
                List<EffectData> effectDatas = _data.GetEnterHaloEffectDatas();

                for (int i = 0; i < addList.Count; ++i)
                {
                    // Actors already in the halo are skipped, so enter effects fire once per
                    // entry.
                    if (!_halos.Contains(addList[i]))
                    {
                        _halos.Add(addList[i]);

                        _ProcessEffectDatas(addList[i], effectDatas);
                        addList[i].GetHaloProcessor().AddHalo(haloCarrier, ID,Data.GetLevel());
                    }
                }

                addList.Clear();
            }
        }

        /// <summary>
        /// Applies leave effects to every member and unregisters the halo from each, then drops
        /// queued events too.
        /// </summary>
        private void _ResetHalos()
        {
            List<EffectData> effectDatas = _data.GetLeaveHaloEffectDatas();

            for (int i = 0; i < _halos.Count; ++i)
            {
                _ProcessEffectDatas(_halos[i], effectDatas);

                _halos[i].GetHaloProcessor().RemoveHalo(ID);
            }

            _halos.Clear();

            events.Clear();
        }

        private void _ProcessEffectDatas(ISkillReceiver receiver, List<EffectData> effectDatas)
        {
            if (null == effectDatas) return;
            for (int j = 0; j < effectDatas.Count; ++j)
            {
                EffectData e = effectDatas[j];
                SkillUtil.ProcessEffect(this, owner, receiver, e);
            }
        }
    }
}
