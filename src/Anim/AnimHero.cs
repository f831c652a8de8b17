using System;
using Anim.Config;
using UnityEngine;

/// <summary>Anim 的英雄对象。</summary>
namespace Anim {
    /// <summary>
    ///     动画系统英雄接口。<para />
    ///     AnimHero 是在 Update 中更新的。
    /// </summary>
    public class AnimHero : AnimCharacter {
        /// <summary>编辑器内预览 Host 英雄的名字。</summary>
        public const string HostHero = "host";

        /// <summary>编辑器内预览 Partner 英雄的名字。</summary>
        public const string Partner = "partner";

        /// <summary>编辑器中预览主角英雄的名字（由主角角色标志 isMainHero 决定）。</summary>
        public const string Hero = "hero";

        /// <summary>编辑器中预览主角英雄的名字（由主角角色标志 isMainHero 决定）。</summary>
        public const string Hero0 = "hero0";

        /// <summary>
        ///     主角角色标志。
        /// </summary>
        public bool isMainHero = false;


        /// <summary>
        ///     初始化 AnimHero 实例。
        /// </summary>
        /// <param name="id">英雄的唯一编号。</param>
        /// <param name="name">该英雄对象所指英雄的名字。</param>
        public AnimHero(int id, string name) : base(id, name) {
        }

        /// <summary>
        ///     初始化 AnimHero 实例，指定其绑定 Implementation 对象。
        /// </summary>
        /// <param name="impl">绑定的 Implementation 对象。</param>
        public AnimHero(IAnimHero impl) : base(impl) {
        }

        public override AnimUnitType Type {
            get { return AnimUnitType.AnimUnitHero; }
        }

        /// <summary>
        ///     角色性别。
        /// </summary>
        public bool IsFemale {
            // False whenever the implementation is absent or is not an IAnimHero, so reading this
            // never throws.
            get { return implement is IAnimHero && (implement as IAnimHero).IsFemale; }
        }

        public override bool ShouldCreateNew(AnimUnit unit) {
            var shouldCreateNew = base.ShouldCreateNew(unit);
            // Recreate if the base rule demands it, or if the implementation asks for it while
            // this hero is alive; a dead hero's own request is ignored.
            if (shouldCreateNew || (!IsDead && implement is IAnimHero && (implement as IAnimHero).ShouldCreateNew)) {
                return true;
            }
            return false;
        }

        /// <summary>
        ///     只在编辑器中有效。
        /// </summary>
        public override void PreviewDefaultEvent(int statusKey) {
            base.PreviewDefaultEvent(statusKey);
            // Only this status adds the built-in action preview, after the base preview has
            // already run.
            if (statusKey == 515) {
                // Plays just the first key the dictionary yields, at speed 1; an empty table plays
                // nothing.
                foreach (var item in AnimManager.Instance.API.CharacterBuiltinActions.Keys) {
                    TimelineHeroEvent playAction = new TimelineHeroEvent();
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
