/*
 * Defines the monster kind of animation character, which reports the monster unit type and passes
 * suicide on to the bound implementation. At runtime, after the base handling, a timeline suicide
 * event calls Suicide. In the editor, preview status 515 also previews playing one builtin action
 * at speed 1.
 */
using System;
using Anim.Config;

/// <summary>Anim 怪物对象。</summary>
namespace Anim {
    /// <summary>
    ///     动画系统怪物对象。<para />
    ///     AnimMonster 是在 Update 中更新的。
    /// </summary>
    public class AnimMonster : AnimCharacter {
        /// <summary>
        ///     初始化对象实例。
        /// </summary>
        /// <param name="id">怪物实例的唯一编号。</param>
        /// <param name="name">该对象所要控制的怪物名称。</param>
        public AnimMonster(int id, string name) : base(id, name) {
        }

        /// <summary>
        ///     初始化对象实例，并绑定 impl 对象。
        /// </summary>
        public AnimMonster(IAnimMonster impl) : base(impl) {
        }

        public override AnimUnitType Type {
            get { return AnimUnitType.AnimUnitMonster; }
        }


        /// <summary>
        ///     自杀。
        /// </summary>
        public void Suicide() {
            // Does nothing unless the bound implementation is an IAnimMonster, including when none
            // is bound.
            if (implement is IAnimMonster) {
                (implement as IAnimMonster).DoSuicide();
            }
        }

        protected override void DoTriggerEvent(TimelineCharacterEvent e) {
            base.DoTriggerEvent(e);
            // Outside runtime, such as during editor previews, this event gets only the base
            // handling.
            if (IsInRuntime) {
                switch (e.evt) {
                    case AnimCharacterEventType.CharacterEventSuicide:
                        Suicide();
                        break;
                }
            }
        }

        /// <summary>
        ///     只在编辑器中有效。
        /// </summary>
        public override void PreviewDefaultEvent(int statusKey) {
            base.PreviewDefaultEvent(statusKey);
            if (statusKey == 515) {
                foreach (var item in AnimManager.Instance.API.CharacterBuiltinActions.Keys) {
                    TimelineMonsterEvent playAction = new TimelineMonsterEvent();
                    playAction.evt = AnimCharacterEventType.CharacterEventPlayBuiltinAction;
                    PlayActionParam par = new PlayActionParam();
                    par.actionName = item;
                    par.speed = 1;
                    playAction.param = par;
                    PreviewEvent(playAction, 0, true);
                    // Stops after the first key the enumeration yields, so at most one action is
                    // previewed, and none if the builtin action table is empty.
                    break;
                }
            }
        }
    }
}
