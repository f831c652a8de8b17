/*
 * Copies one numeric property of a target battle unit into a float blackboard entry. The target is
 * read from the action context, resolved through _finder, and must be a BattleStageUnit. A missing
 * target or a missing float entry interrupts the action; otherwise it completes after the write.
 */
using Client.StageUnits;
using CALTAVIA;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>
    /// Action： 获取角色数据
    /// </summary>
    public class GetCharacterData : ActionBase<GetCharacterDataDescriptor>
    {
        public override ActionType type
        {
            get { return ActionType.GetCharacterData; }
        }

        protected override void _OnStart()
        {
            var target = _context.GetTarget(_descriptor.target);
            var stageUnit = _finder.GetActor(target) as BattleStageUnit;
            if (stageUnit == null)
            {
                LogMan.Warning("找不到目标 ", target);
                _Interrupt();
                return;
            }

            var getter = _context.GetVariableProvider().GetVariableValue(_descriptor.bbDataName) as BlackBoardValue_Float;
            if (getter == null)
            {
                LogMan.Error("没有名为{0}的浮点型黑板数据", _descriptor.bbDataName);
                _Interrupt();
                return;
            }

            // The value stays 0 for any CharacterDataMask other than the three handled cases, and
            // that 0 is still written to the blackboard.
            double value = 0;
            switch (_descriptor.characterData)
            {
                case CharacterDataMask.HP_Absolute:
                    // GetCurrentHP(true) gives the absolute HP and GetCurrentHP(false) the
                    // relative one, matching the two mask names.
                    value = stageUnit.Character.GetCurrentHP(true);
                    break;
                case CharacterDataMask.HP_Relative:
                    value = stageUnit.Character.GetCurrentHP(false);
                    break;
                case CharacterDataMask.MoveSpeed_Absolute:
                    value = stageUnit.Character.MoveSpeed;
                    break;
            }

            getter.value = value;
            _Complete();
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
