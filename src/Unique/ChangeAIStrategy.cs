/*
 * Reloads the owner's AI with the descriptor's AI_ID, or, when useTemplate is set and the owner is
 * a Monster, with its template's ID, then completes at once.
 */
using UnityEngine;
using CALTAVIA;
using Metadata;

namespace Unique {
    /// <summary>
    /// AI策略切换。
    /// </summary>
    public class ChangeAIStrategy : ActionBase {
        public override ActionType type { get { return ActionType.ChangeAIStrategy; } }

        protected override void _OnStart() {
            var desc = _descriptor as ChangeAIStrategyDescriptor;
            int targetAIID = desc.AI_ID;
            if (desc.useTemplate) {
                var monster = _owner as global::Client.StageUnits.Monster;
                // A non-Monster owner keeps desc.AI_ID even with useTemplate on.
                if (monster != null) {
                    var npc = monster.npc;
                    targetAIID = npc.TemplateData.AIInfo.aiChangeAIStrategyAIID;
                }
            }
            _owner.LoadAI(targetAIID);
            _Complete();
        }

        protected override void _PrepareRecycle() {
        }
    }
}
