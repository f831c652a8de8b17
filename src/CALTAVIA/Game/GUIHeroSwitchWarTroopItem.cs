/*
 * Drives one hero slot in a battle-array switching view: it shows a hero or an empty slot, greys
 * out and locks the slot when its module is not unlocked or the hero cannot participate, and lets
 * the slot be dragged. OnInit must run first, because it caches the collider and resting position
 * that the other methods use. SetHero reads CanParticipate, CanActiveEffect and SlotIndex, so set
 * those before calling it. A drag runs EnterDrag(true), then ApplyPositionDelta calls, then
 * EnterDrag(false) and ResetPosition.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    [RequireComponent(typeof(BoxCollider))]
    public class GUIHeroSwitchWarTroopItem : GUIView
    {
        public GameObject obj;
        public GameObject effect;
        public GameObject lock_obj;
        public UISprite lock_sprite;
        public UILabel lock_desc;
        public UIUnifiedIcon hero_icon;

        public bool IsEmpty { get; private set; }

        /// <summary>
        /// 英雄是否参战（战斗前锁死的替补英雄可以查看但不可上阵）
        /// </summary>
        public bool CanParticipate { get; set; }

        /// <summary>
        /// 是否可以激活特效（只有主阵上的英雄可以激活特效）
        /// </summary>
        public bool CanActiveEffect { get; set; }
        /// <summary>
        /// Added to BATTLE_ARRAY_1 to pick the module that gates this slot, so slot 2 checks
        /// BATTLE_ARRAY_1 + 2.
        /// </summary>
        public int SlotIndex { get; set; }

        private const int kDepthOffset = 1000;
        private BoxCollider Collider_;
        private Vector3 OriginalPosition_;
        private bool IsTopmost_;
        private bool IsBeginDrag_;

        /// <summary>
        /// 初始化，本类对象只初始化一次
        /// </summary>
        public void OnInit()
        {
            Collider_ = GetComponent<BoxCollider>();
            // ResetPosition returns the slot to this position.
            OriginalPosition_ = transform.localPosition;

            lock_obj.SetActiveEx(true);
            lock_sprite.SetActiveEx(false);
        }

        /// <summary>
        /// 设置英雄
        /// </summary>
        public void SetHero(long uuid)
        {
            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(uuid);
            // An unknown uuid leaves the slot exactly as it was, IsEmpty included.
            if (hero == null)
                return;
            IsEmpty = false;
            obj.SetActiveEx(true);

            // 战斗队列的队列n是需要开启模块之后才能上去操作的
            var is_unlocked = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.BATTLE_ARRAY_1 + SlotIndex);

            // 灰度处理
            hero_icon
                .Show(hero)
                .SetName(hero.NameColoredWithGrade)
                .SetCount(hero.level)
                .SetTextActive(UIUnifiedIcon.LabelUsage.Count, is_unlocked && CanParticipate)
                .SetTextActive(UIUnifiedIcon.LabelUsage.Name, is_unlocked && CanParticipate)
                .SetDarkenEx(!is_unlocked);
            lock_sprite.SetActiveEx(!is_unlocked);
            if (is_unlocked)
            {
                // 因战斗开启禁止上阵（替补锁死状态）
                var info = CanParticipate ? string.Empty : Locale.L("ui.hero.battle.array.cannot.participate");
                // An empty string clears the text when the hero can participate.
                lock_desc.SetTextEx(info);
            }
            else
            {
                // A locked slot shows the module's unlock prompt instead of the participation
                // notice.
                var info = Bean<ModuleMan>.Instance.FormatModuleUnlockShortPrompt(ModuleName.BATTLE_ARRAY_1 + SlotIndex);
                lock_desc.SetTextEx(info);
            }

            // 特效动画
            SetEffectActive(CanActiveEffect && CanParticipate && is_unlocked);
        }

        public void SetEffectActive(bool is_active)
        {
            effect.SetActiveEx(is_active);
        }

        /// <summary>
        /// 设置为空英雄位
        /// </summary>
        public void SetEmpty()
        {
            IsEmpty = true;
            obj.SetActiveEx(false);
        }

        /// <summary>
        /// 进入拖拽状态
        /// </summary>
        /// <param name="state"></param>
        public void EnterDrag(bool state)
        {
            IsBeginDrag_ = state;
            SetTopmostAndDisableCollider(state);
        }

        private void SetTopmostAndDisableCollider(bool state)
        {
            // The guard keeps the depth offset balanced, so EnterDrag(true) twice adds 1000 once,
            // and EnterDrag(false) then removes it.
            if (state == IsTopmost_)
                return;
            IsTopmost_ = state;

            // The collider is off while the slot is raised.
            Collider_.enabled = !state;
            hero_icon
                .SetDarken(false)   // 闪出来的颜色似乎只能调用一次，故避免内部根据“灰度”来调用一次
                .SetTextActive(UIUnifiedIcon.LabelUsage.Count, !state)
                .SetTextActive(UIUnifiedIcon.LabelUsage.Name, !state)
                .AddDepthOffset(state ? kDepthOffset : -kDepthOffset);
            lock_obj.SetActiveEx(!state);
        }

        /// <summary>
        /// 应用位置修改
        /// </summary>
        public void ApplyPositionDelta(Vector3 delta)
        {
            // Deltas are ignored unless EnterDrag(true) was called, so a slot that is not being
            // dragged does not move.
            if (IsBeginDrag_)
                CacheTransform.localPosition += delta;
        }

        public void ResetPosition()
        {
            transform.localPosition = OriginalPosition_;
        }
    }
}
