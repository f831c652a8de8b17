/*
 * Shows a battle loot drop that first scatters in world space and then flies into the UI toward an
 * owner point on screen. The constructor loads the model and, on first use, caches the UI layer
 * and the UI and main cameras in statics shared by every instance. SetBornAnimation picks a
 * landing point and TickBornAnimation plays the toss arc toward it. TickFlyToOwner, called with a
 * rising percent, moves the object into UI space on its first call and then follows a curve to the
 * position most recently given by UpdateUIPosition. At the end a hit effect is moved onto the UI
 * layer, and a timed action moves it back after the effect's lifetime.
 */
using Metadata;
using Unique;
using Unique.Cameras;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Fight {

    /// <summary>
    /// UI上添加战场Loot
    /// </summary>
    public class DroppedItemUIView : ResourceGameObject, IDroppedItemView {

        struct CameraData {

            public float fov;
            public float positionZ;
            public float height;
            public float width;
        }

        static Camera _UICamera;
        static int _UILayer;
        static Camera _MainCamera;
        static bool _InitStatic;

        /// <summary>
        /// UIPanel sorting order given to any object moved onto the UI layer.
        /// </summary>
        static int _SortOrder = 20000;
        /// <summary>
        /// Scale factor for objects moved into UI space. Local scale and particle start size are
        /// multiplied by 0.2 on entry and divided by 0.2 on exit, and the curve's lift height is
        /// also multiplied by it.
        /// </summary>
        static float _UIScaleRadio = 0.2f;

        FFVector3 _sourceWorldPosition;
        FFVector3 _targetWorldPosition;
        Metadata.ConfFight.LootViewInfo _info;
        BezierCurve _bezier = null;
        FFVector3 _owner;
        /// <summary>
        /// Layer an object had before the most recent _AddToUILayer call that moved it; each such
        /// call overwrites this value.
        /// </summary>
        int _gfxEffectOriginalLayer;

        /// <summary>
        /// 创建或者重用掉落
        /// </summary>
        public DroppedItemUIView(Metadata.ConfFight.LootViewInfo info, FFVector3 to, float scale) : base(ResourceGameObjectTag.HostPlayer) {
            //尸体物品掉落的时机是杀死npc，每次需要重新加载，不能复用
            if (IsLoaded) Unload();

            _info = info;
            _owner = to; //在战斗中的运算用世界坐标表示，UI上的运行时由外部调用更新
            LoadWithoutCreatePool(_info.model);
            SetScale(scale);

            // The first instance sets these statics: the UI camera is found for the UI layer and
            // the main camera is taken from SmartCamera. Both cameras must therefore exist when
            // the first drop is created.
            if (!_InitStatic) {
                _UILayer = LayerMask.NameToLayer("UI");
                _UICamera = UICamera.FindCameraForLayer(_UILayer).GetComponent<Camera>();
                _MainCamera = SmartCamera.Instance.GetCamera();
                _InitStatic = true;
            }
        }

        /// <summary>
        /// 物品飞溅动画的初始化，包括起始和终止坐标
        /// </summary>
        public void SetBornAnimation(FFVector3 from, int index, int count, float initHeight) {
            _sourceWorldPosition = from;
            // The landing point is a random point on a circle around from, lowered by initHeight.
            // For example, from.y 1.5 with initHeight 1.5 gives a target y of 0.
            _targetWorldPosition = _RandomOffset(index, count) + from;
            _targetWorldPosition.y -= initHeight;
            SetPosition(from);
        }

        /// <summary>
        /// Stores the owner's current UI position. TickFlyToOwner copies it into the curve's last
        /// control point on every tick, so it may change while the item is flying.
        /// </summary>
        public void UpdateUIPosition(Vector3 to) {
            _owner = to;
        }

        /// <summary>
        /// Gives each of count items its own arc of the circle, with a random angle inside that
        /// arc; count must be at least 1. For example, count 4, index 1 and random 0.5 give an
        /// angle of 1.5 × π/2 ≈ 2.356 rad and an offset of about (-0.707, 0, 0.707) × radius.
        /// </summary>
        FFVector3 _RandomOffset(int index, int count) {
            float content = 2 * Mathf.PI / count;
            float radius = Config.fight.loot.dropItemScatterRadius;
            float angle = (index + UnityEngine.Random.value) * content;

            FFVector3 offset = new FFVector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)) * radius;
            return offset;
        }

        /// <summary>
        /// 模拟怒气返回主UI的动画
        /// </summary>
        public void TickFlyToOwner(float percent) {
            // On the first call, the world position is converted to a screen point with the main
            // camera and then back to a world point with the UI camera. A three-point curve is
            // then built from there, up by the scaled lift, to the owner.
            if (_bezier == null) {
                // Trails are cleared and disabled before the jump into UI space and re-enabled
                // afterwards, so the jump itself leaves no trail.
                _EnableTrailEffect(false);
                FFVector3 uiPos = GetPosition();
                FFVector3 sPos = _MainCamera.WorldToScreenPoint(uiPos);
                sPos.z = 0; //3D坐标会带z进UI位置，需要清0
                uiPos = _UICamera.ScreenToWorldPoint(sPos);
                SetPosition(uiPos);
                _AddToUILayer(_gameObject);
                _bezier = new BezierCurve();
                FFVector3[] points = {
                    GetPosition(), GetPosition() + FFVector3.up * Config.fight.loot.rageFlyHeight * _UIScaleRadio,
                    _owner
                };
                _bezier.SetControlPoints(points);

                _EnableTrailEffect(true);
            }

            // This runs on every tick whose percent is at least 1, and each time it shows a new
            // hit effect at the owner position.
            if (percent >= 1f) {
                GfxEffect gfxEffect = Singleton<GfxEffectMan>.Instance.ShowGfx(_info.hitEffect, _owner);
                if (gfxEffect != null) {
                    float lifeTime = gfxEffect.GetLifeTime();
                    _AddToUILayer(gfxEffect);
                    // The effect's own layer, just saved by _AddToUILayer, is captured now because
                    // a later _AddToUILayer call overwrites _gfxEffectOriginalLayer.
                    int layer = _gfxEffectOriginalLayer;
                    // Once the effect's lifetime has passed, the effect is returned to its saved
                    // layer and scale.
                    Bean<TimeMan>.Instance.AddWaitTimeAction(lifeTime, () => {
                        _RemoveFromUILayer(gfxEffect, layer);
                    });
                }
            }

            // The end point tracks _owner on every tick, so the curve follows a moving target.
            _bezier.ControlPoints[_bezier.ControlPoints.Count - 1] = _owner;
            FFVector3 pos = _bezier.InterpolatePosition(percent);
            SetPosition(pos);
        }

        public void TickBornAnimation(float time, float totalTime) {
            // Height follows v·t + ½·g·t² using DroppedItem's constants, while x and z are lerped
            // by time/totalTime. The y from the lerp is discarded, so the target's y is reached
            // only by the snap once time reaches totalTime.
            float height = DroppedItem.v * time + 0.5f * DroppedItem.g * time * time;
            if (time >= totalTime)
                SetPosition(_targetWorldPosition);
            else {
                Vector3 pos = Vector3.Lerp(_sourceWorldPosition, _targetWorldPosition, time / totalTime);
                pos.y = 0;
                SetPosition(new Vector3(pos.x, _sourceWorldPosition.y + height, pos.z));
            }
        }

        /// <summary>
        /// Each rebuild of the game object resets its local position to the configured model
        /// offset.
        /// </summary>
        protected override void _OnRebuild(GameObject go) {
            base._OnRebuild(go);
            if (go != null)
                go.transform.localPosition = _GetModelOffset();
        }

        Vector3 _GetModelOffset() {
            return _info.lootModelOffset.position;
        }

        void _AddToUILayer(GfxEffect gfxEffect) {
            GameObject go = gfxEffect.GetGameObject();
            _AddToUILayer(go);
        }

        void _EnableTrailEffect(bool v) {
            TrailRenderer[] trs = _gameObject.GetComponentsInChildren<TrailRenderer>();
            if (trs != null) {
                for (int i = 0; i < trs.Length; i++) {
                    trs[i].Clear();
                    trs[i].enabled = v;
                }
            }
        }

        void _AddToUILayer(GameObject go) {
            if (go != null) {
                // Objects already on the UI layer are skipped, so repeat calls neither rescale
                // twice nor overwrite the saved layer.
                if (go.layer != _UILayer) {
                    _gfxEffectOriginalLayer = go.layer;
                    // Every descendant, not just the root, is moved to the UI layer so the UI
                    // camera renders it. The same path serves both the item itself and the hit
                    // effect.
                    Transform[] trans = go.GetComponentsInChildren<Transform>();
                    if (trans != null) {
                        for (int i = 0; i < trans.Length; i++) {
                            trans[i].gameObject.layer = _UILayer;
                        }
                    }

                    ParticleSystem[] pss = go.GetComponentsInChildren<ParticleSystem>();
                    if (pss != null) {
                        for (int i = 0; i < pss.Length; i++) {
                            var ps = pss[i];
                            ps.startSize = ps.startSize * _UIScaleRadio;
                            pss[i].Clear();
                        }
                    }
                    go.transform.localScale = go.transform.localScale * _UIScaleRadio;

                    // The UIPanel, with its fixed sorting order, and the UIRendererDepth component
                    // are each added only when missing.
                    UIPanel panel = go.GetComponent<UIPanel>();
                    if (panel == null) {
                        panel = go.AddComponent<UIPanel>();
                    }
                    panel.sortingOrder = _SortOrder;
                    CALTAVIA.Unity.UIRendererDepth depth = go.GetComponent<CALTAVIA.Unity.UIRendererDepth>();
                    if (depth == null) {
                        depth = go.AddComponent<CALTAVIA.Unity.UIRendererDepth>();
                    }
                }
            }
        }

        /// <summary>
        /// Reverses _AddToUILayer for an effect that is still on the UI layer. It restores the
        /// given layer on all descendants, divides particle start size and scale by 0.2, and
        /// destroys the UIPanel and UIRendererDepth.
        /// </summary>
        static void _RemoveFromUILayer(GfxEffect gfxEffect, int layer) {
            if (gfxEffect == null) return;

            GameObject go = gfxEffect.GetGameObject();
            if (go != null) {
                if (go.layer == _UILayer) {
                    Transform[] trans = go.GetComponentsInChildren<Transform>();
                    if (trans != null) {
                        for (int i = 0; i < trans.Length; i++) {
                            trans[i].gameObject.layer = layer;
                        }
                    }

                    ParticleSystem[] pss = go.GetComponentsInChildren<ParticleSystem>();
                    if (pss != null) {
                        for (int i = 0; i < pss.Length; i++) {
                            var ps = pss[i];
                            ps.startSize = ps.startSize / _UIScaleRadio;
                        }
                    }
                    go.transform.localScale = go.transform.localScale / _UIScaleRadio;

                    UIPanel panel = go.GetComponent<UIPanel>();
                    if (panel != null) {
                        ExtendedObject.DestroyEx(panel);
                    }

                    CALTAVIA.Unity.UIRendererDepth depth = go.GetComponent<CALTAVIA.Unity.UIRendererDepth>();
                    if (depth != null) {
                        ExtendedObject.DestroyEx(depth);
                    }
                }
            }
        }
    }
}
