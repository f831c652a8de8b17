/*
 * Checks whether the subject character has or lacks a given buff. When the buff must be present,
 * it can also check whether the buff's stack count fits a modulo rule. The character is looked up
 * at build and again on each calculation while it is missing, and a missing character gives false.
 */
using CALTAVIA;
using System.Collections.Generic;
using CALTAVIA.Fight;
using Unique;
using Metadata;

namespace Client
{
    public class ConditionCharacterBuff : Condition<CharacterBuffDescriptor>
    {
        private Character.Character _character;

        protected override bool _CalculateImpl()
        {
            if (_character == null)
            {
                _FindCharacter();
                // The lookup repeats, but this call still reports false even if the character is
                // now found.
                return false;
            }

            return _CheckCharacterData();
        }

        protected override void _OnBuildCompleted()
        {
            _FindCharacter();
        }

        protected override void _Stop()
        {
        }

        private void _FindCharacter()
        {
            IActor actor = _finder.GetActor(_descriptor.subject);
            if (actor != null && actor is Client.StageUnits.BattleStageUnit)
            {
                _character = (actor as Client.StageUnits.BattleStageUnit).Character;
            }
            else
            {
                _character = null;
            }
        }

        private bool _CheckCharacterData()
        {
            BuffProcessor processor = _character.GetBuffProcessor();

            // True when the buff's presence matches the wanted state; for example, has=false and
            // no such buff gives true.
            bool check = _descriptor.has == processor.HasBuff(BuffEffectDataKey.ID, _descriptor.buffID);

            if (check && _descriptor.has)   //如果有这个buff，再判断层数条件
            {
                // A factor of 0 turns the stack rule off. Otherwise the number of buffs of the
                // configured buff's type is taken modulo factor: factor 3, remainder 1 and 4 buffs
                // gives 4 % 3 = 1, so the result is true. A missing config or buff type gives
                // false.
                if (_descriptor.factor != 0)
                {
                    var conf = Config.Get<ConfBuff>(_descriptor.buffID);
                    if (conf != null && processor.Buffs.ContainsKey(conf.type))
                    {
                        List<Buff> list = processor.Buffs[conf.type];
                        int ct = list.Count;

                        int amount = ct % _descriptor.factor;

                        if (amount == _descriptor.remainder)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }

            return check;
        }
    }
}
