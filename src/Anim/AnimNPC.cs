using System;
using Anim.Config;

/// <summary>Anim NPC 对象。</summary>
namespace Anim {
    /// <summary>
    ///     动画系统 NPC 对象。<para />
    ///     AnimNPC 是在 Update 中更新的。
    /// </summary>
    public class AnimNPC : AnimCharacter {
        /// <summary>
        ///     初始化对象实例。
        /// </summary>
        /// <param name="id">NPC 实例的唯一编号。</param>
        /// <param name="name">该对象所要控制的 NPC 名称。</param>
        public AnimNPC(int id, string name) : base(id, name) {
        }

        /// <summary>
        ///     初始化对象实例，并绑定 impl 对象。
        /// </summary>
        public AnimNPC(IAnimNPC impl) : base(impl) {
        }

        public override AnimUnitType Type {
            get { return AnimUnitType.AnimUnitNPC; }
        }

        /// <summary>
        ///     只在编辑器中有效。
        /// </summary>
        public override void PreviewDefaultEvent(int statusKey) {
            base.PreviewDefaultEvent(statusKey);
            // The base preview always runs; only this status adds a built-in action.
            if (statusKey == 515) {
                // Only the first key the dictionary yields is played, at speed 1; an empty table
                // plays nothing.
                foreach (var item in AnimManager.Instance.API.CharacterBuiltinActions.Keys) {
                    TimelineNPCEvent playAction = new TimelineNPCEvent();
                    playAction.evt = AnimCharacterEventType.CharacterEventPlayBuiltinAction;
                    PlayActionParam par = new PlayActionParam();
                    par.actionName = item;
                    par.speed = 1;
                    playAction.param = par;
                    PreviewEvent(playAction, 0, true);
                    break;
                }
            }
        }
    }
}
