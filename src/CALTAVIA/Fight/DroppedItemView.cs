/*
 * Shows a battle loot drop in world space: it tosses out to a random landing point and then flies
 * along a curve to its owner's character. The owner's view is looked up once, at construction.
 * TickBornAnimation plays the toss. TickFlyToOwner, fed a rising percent, builds the curve on its
 * first call and moves its end point to the owner's "hh_center" bone every tick. Sounds play at
 * rebuild for the flight and at the end for the hit.
 */
using System;
using Client.Character;
using Metadata;
using Unique;
using UnityEngine;

namespace CALTAVIA.Fight {

    /// <summary>
    /// 战场屏渲染Loot
    /// </summary>
    public class DroppedItemView : ResourceGameObject, IDroppedItemView {

        FFVector3 _sourceWorldPosition;
        FFVector3 _targetWorldPosition;
        CharacterView _ownerView;
        Metadata.ConfFight.LootViewInfo _info;
        BezierCurve _bezier = null;

        /// <summary>
        /// 创建或者重用Loot,参数是战斗中的运算用表示
        /// </summary>
        public DroppedItemView(Metadata.ConfFight.LootViewInfo info, Hero owner, float scale) : base(ResourceGameObjectTag.HostPlayer) {
            // The owner's view is fetched only here, and later ticks read bone positions from it,
            // so the view must stay valid for the whole flight.
            _ownerView = Singleton<UnityStageModelViewSystem>.Instance.GetView(owner);

            //尸体物品掉落的时机是杀死npc，每次需要重新加载，不能复用
            if (IsLoaded) Unload();

            _info = info;
            Load(_info.model,PrefabQuality.High);
            SetScale(scale);
        }

        /// <summary>
        /// 物品飞溅动画的初始化，包括起始和终止坐标
        /// </summary>
        public void SetBornAnimation(FFVector3 from, int index, int count, float initHeight) {
            _sourceWorldPosition = from;
            _targetWorldPosition = _RandomOffset(index, count) + from;
            _targetWorldPosition.y -= initHeight;
            SetPosition(from);
        }

        /// <summary>
        /// Uses the same sector scatter as the UI drop: the angle is (index + random) × 2π/count,
        /// so count must be at least 1.
        /// </summary>
        FFVector3 _RandomOffset(int index, int count) {
            float content = 2 * Mathf.PI / count;
            float radius = Config.fight.loot.dropItemScatterRadius;
            float angle = (index + UnityEngine.Random.value) * content;

            FFVector3 offset = new FFVector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)) * radius;
            return offset;
        }

        /// <summary>
        /// 模拟怒气返回主角色的动画
        /// </summary>
        public void TickFlyToOwner(float percent) {
            if (_bezier == null) {
                _bezier = new BezierCurve();
                // Unlike the UI version, the lift here is not scaled. The last point is
                // overwritten with the owner's bone position on every tick below, before any
                // interpolation.
                FFVector3[] points = {
                    GetPosition(), GetPosition() + FFVector3.up * Config.fight.loot.rageFlyHeight,
                    FFVector3.zero
                };
                _bezier.SetControlPoints(points);
            }

            // Runs on every tick whose percent is at least 1, each time showing the hit effect on
            // the owner and playing the hit sound.
            if (percent>= 1f) {
                Singleton<GfxEffectMan>.Instance.ShowGfx(_info.hitEffect, _ownerView);
                PlaySFX(_info.hitSfx);
            }

            _bezier.ControlPoints[_bezier.ControlPoints.Count-1] = _ownerView.GetBonePostion("hh_center");
            SetPosition(_bezier.InterpolatePosition(percent));
        }

        public void TickBornAnimation(float time,float totalTime) {
            // Plays the same toss as the UI view: a vertical offset of v·t + ½·g·t², a horizontal
            // lerp, and a snap to the target at the end.
            float height = DroppedItem.v * time + 0.5f * DroppedItem.g * time * time;
            if (time >= totalTime)
                SetPosition(_targetWorldPosition);
            else {
                Vector3 pos = Vector3.Lerp(_sourceWorldPosition, _targetWorldPosition, time / totalTime);
                pos.y = 0;
                SetPosition(new Vector3(pos.x, _sourceWorldPosition.y + height, pos.z));
            }
        }

        protected override void _OnRebuild(GameObject go) {
            base._OnRebuild(go);
            if (go != null)
                go.transform.localPosition = _GetModelOffset();

            // The flight sound plays each time the model is rebuilt, after the offset is applied.
            PlaySFX(_info.flySfx);
        }

        Vector3 _GetModelOffset() {
            return _info.lootModelOffset.position;
        }
    }
}
