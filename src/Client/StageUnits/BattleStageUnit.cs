/*
 * Ties a stage unit to a battle Character and forwards transform, visibility, rendering, pause and
 * naming calls to it. The Character property is the shared state here: subclasses assign it
 * through the protected setter, and _DestroyImpl destroys it and sets it to null. After that, most
 * getters return defaults (zero position, identity rotation, inactive, destroyed, radius 0, name
 * "-"), and the position and rotation reads also log a crash message. The setters and Visible use
 * Character with no null check, so they need a live character.
 */
using UnityEngine;
using Client;
using Client.Character;
using Client.Stages;
using Unique.StageUnits;
using CALTAVIA;
using CALTAVIA.Fight;

namespace Client.StageUnits
{
    /// <summary>
    /// 战斗场景单元
    /// </summary>
    public abstract class BattleStageUnit : TransformableStageUnit
    {
        protected BattleStageUnit(FightCore core) : base(core)
        {
        }

        /// <summary>
        /// 获取变换组件中的位置
        /// </summary>
        public override CALTAVIA.FFVector3 GetPosition()
        {
            // A null Character means the unit has been destroyed (see _DestroyImpl). The read is
            // logged as a crash and zero is returned so the caller keeps running.
            if (Character == null)
            {
                LogMan.Crash("请找程序: {0}被销毁了，但有代码仍访问它", this);
                return FFVector3.zero;
            }

            return Character.Position;
        }

        /// <summary>
        /// 获取变换组件的转角
        /// </summary>
        public override CALTAVIA.FFRotation1 GetRotation()
        {
            // Same destroyed-unit guard as GetPosition, falling back to the identity rotation.
            if (Character == null)
            {
                LogMan.Crash("请找程序: {0}被销毁了，但有代码仍访问它", this);
                return FFRotation1.identity;
            }

            return Character.Rotation;
        }

        /// <summary>
        /// 是否可用。
        /// </summary>
        public override bool GetActive()
        {
            // A unit without a Character counts as inactive instead of failing.
            if (Character == null)
                return false;

            return Character.IsActive();
        }

        /// <summary>
        /// 是否销毁
        /// </summary>
        public override bool IsDestroyed
        {
            get
            {
                // A null Character is the state _DestroyImpl leaves behind, so it counts as
                // destroyed; otherwise the character's own destroyed flag decides.
                if (Character == null)
                    return true;

                return Character.destroyed;
            }
        }

        /// <summary>
        /// 设置模型转角
        /// </summary>
        public override void SetRotation(CALTAVIA.FFRotation1 r)
        {
            // Requires a live Character; unlike the getters above there is no null fallback here
            // or in SetPosition.
            Character.Rotation = r;
        }

        /// <summary>
        /// 设置模型位置
        /// </summary>
        public override void SetPosition(CALTAVIA.FFVector3 pos)
        {
            Character.Position = pos;
        }

        /// <summary>
        /// 是否生成渲染对象。
        /// </summary>
        public override bool Visible
        {
            get
            {
                return Character.Visible;
            }

            set
            {
                Character.Visible = value;
            }
        }

        /// <summary>
        /// 战斗角色
        /// </summary>
        public Character.Character Character { get; protected set; }

        /// <summary>
        /// 角色视图
        /// </summary>
        public CharacterView CharacterView
        {
            get
            {
                // Looked up from the view system on every access rather than cached, so it follows
                // whatever view is registered for the current Character.
                return Singleton<UnityStageModelViewSystem>.Instance.GetView(Character);
            }
        }


        /// <summary>
        /// 碰撞半径
        /// </summary>
        public float Radius
        {
            get
            {
                if (Character == null)
                {
                    return 0;
                }
                return Character.Radius;
            }
        }

        /// <summary>
        /// Both renderer hooks do nothing once the character is gone.
        /// </summary>
        protected override void _HideRenderer()
        {
            if (Character != null)
                Character.Render = false;
        }

        protected override void _ShowRenderer()
        {
            if (Character != null)
                Character.Render = true;
        }

        #region Pause

        /// <summary>
        /// The character is paused before the base unit; OnResumeTick follows the same order.
        /// </summary>
        public override void OnPauseTick()
        {
            if (Character != null)
                Character.OnPauseTick();

            base.OnPauseTick();
        }

        public override void OnResumeTick()
        {
            if (Character != null)
                Character.OnResumeTick();

            base.OnResumeTick();
        }

        #endregion

        #region Inner
        
        /// <summary>
        /// Destroys the character and clears the reference; the getters above test for that null
        /// reference.
        /// </summary>
        protected override void _DestroyImpl()
        {
            if (Character != null)
            {
                Character.Destroy();
                Character = null;
            }
        }

        public override string GetName()
        {
            // Falls back to "-" when there is no character or the character has no data record.
            if (Character != null && Character.GetCharacterData() != null)
                return Character.GetCharacterData().Name;

            return "-";
        }

        public override int GetTemplateID()
        {
            return 0;
        }

        #endregion
    }

}
