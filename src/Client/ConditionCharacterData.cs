/*
 * Checks a list of character attribute rules against the subject character and passes only when
 * every rule holds. The extension method Check compares one attribute, either HP or move speed,
 * against a threshold using a chosen operator. ConditionCharacterData finds the subject through
 * the context, looking it up at build and again on each calculation while it is missing.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Client.Character;
using Client.StageUnits;
using Unique;

namespace Client
{
    /// <summary>
    /// 角色属性监控
    /// </summary>
    public static class ExtendedCharacterAttribute
    {
        public static bool Check(this CharacterAttribute attr, Character.Character actor)
        {

            double value = attr.value;
            // With useCustomData the threshold becomes an index into the NPC's aiCustomFloat
            // table. For example, value 2 with a table of length 5 reads entry 2, and fractional
            // values are truncated by the int cast. A non-NPC actor, a missing table or an
            // out-of-range index keeps the raw value as the threshold.
            if (attr.useCustomData)
            {
                var npc = actor as NPC;
                float[] datas = npc != null ? npc.TemplateData.AIInfo.aiCustomFloat : null;
                if (npc != null && datas != null)
                {
                    if (datas.Length > value && value >= 0)
                    {
                        value = datas[(int)value];
                    }
                }
            }
            // Any mask other than the three handled here returns false.
            switch ((CharacterDataMask)attr.characterDataMask)
            {
                case CharacterDataMask.HP_Absolute:
                    return _CheckValue(value, attr.op, actor.GetCurrentHP(true));

                case CharacterDataMask.HP_Relative:
                    return _CheckValue(value, attr.op, actor.GetCurrentHP(false));

                case CharacterDataMask.MoveSpeed_Absolute:
                    return _CheckValue(value, attr.op, actor.MoveSpeed);
            }

            return false;
        }

        /// <summary>
        /// The actor's value is the left operand, so Greater with target 0.5 and source 0.3 gives
        /// false. An unknown operator gives false.
        /// </summary>
        private static bool _CheckValue(double target, int op, double source)
        {
            switch ((ConditionOP)op)
            {
                case ConditionOP.Greater:
                    return source > target;
                case ConditionOP.LessEqual:
                    return source <= target;
                case ConditionOP.Less:
                    return source < target;
                case ConditionOP.GreaterEqual:
                    return source >= target;
                case ConditionOP.Equal:
                    return source == target;
                case ConditionOP.NotEqual:
                    return source != target;
            }

            return false;
        }
    }

    public class ConditionCharacterData : Condition<CharacterDataDescriptor>
    {
        protected int _receviceID;
        protected int _casterID;
        private int _beenHit;

        private Character.Character _character;

        protected override bool _CalculateImpl()
        {
            if (_character == null)
            {
                _FindCharacter();
                // A subject that is not yet found fails this call, and the lookup repeats on the
                // next call.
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
            IActor actor = _finder.GetActor(_descriptor.subject.GetData(_context));
            if (actor != null && actor is BattleStageUnit)
            {
                _character = (actor as BattleStageUnit).Character;
            }
            else
            {
                _character = null;
            }
        }

        private bool _CheckCharacterData()
        {
            // A null rule fails the whole check, and an empty list passes.
            for (int i=0;i<_descriptor.attrs.Count;i++)
            {
                var attr = _descriptor.attrs[i];
                if (attr == null || !attr.Check(_character))
                    return false;
            }
            return true;
        }
    }
}
