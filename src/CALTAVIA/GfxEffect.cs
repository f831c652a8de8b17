/*
 * Wraps one spawned effect GameObject with a countdown lifetime, an optional follow target and an
 * active flag. The manager calls LateTick each frame and recycles the effect once IsDead becomes
 * true. SetLifeTime revives a dead effect, and Hide kills it at once. While a target is set,
 * LateTick copies the target's position and shows the object only when both the target and the
 * effect are active.
 */
using Unique;
using Unique.Scripts;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// 粒子效果对象类，用于控制粒子，不能用于Stage静态对象，会被粒子管理器自动删除
    /// </summary>
    public class GfxEffect
    {
        public bool IsDead { get; private set; }  // 非Dead状态才需要Tick执行
        public GfxEffectType GfxType { get; set; }

        public const string GFXTextures = "gfx_textures";

        /// <summary>
        /// Returned by GetLifeTime; it holds float.MaxValue when a non-positive lifetime was set.
        /// </summary>
        private float originLifeTime;  // 初始的生存时间
        private float lifeTime;  // 剩余生存时间
        private ITransformObject target;  // 记录该GfxEffect的跟随目标
        private Transform trans;  // Transform通常会被Cache到，引用会比较快
        private GameObject obj;  // GameObject记录本身

        public FFAction<GfxEffect> onDead;  // 死亡事件

        /// <summary>
        /// Starts false, so the first SetActive(true) reaches the GameObject.
        /// </summary>
        private bool active;

        public GfxEffect(GameObject obj)
        {
            Global.Assert(obj != null);
            this.obj = obj;
            trans = obj.transform;
        }
        
        public GameObject GetGameObject()
        {
            return obj;
        }

        public void SetActive(bool active)
        {
            // An unchanged value returns early. While the effect is dead the request is ignored,
            // and the flag is left unchanged.
            if (this.active == active)
                return;

            if (!IsDead)
            {
                if (obj != null)
                    obj.SetActive(active);
                this.active = active;
            }
        }

        /// <summary>
        /// 设置生存时间，如果<=0则生存周期无限
        /// </summary>
        /// <param name="lifeTime_"></param>
        public void SetLifeTime(float lifeTime_)
        {
            // Example: 0 or -2 gives float.MaxValue, so the effect never expires; 2.5 counts down
            // to death after 2.5 seconds of ticks.
            lifeTime = lifeTime_ > 0 ? lifeTime_ : float.MaxValue;
            originLifeTime = lifeTime;
            IsDead = false;
        }

        /// <summary>
        /// 设置位置，同时该GfxEffect将不再跟随Target
        /// </summary>
        /// <param name="pos"></param>
        public void SetPosition(Vector3 pos)
        {
            trans.position = pos;
            target = null;
        }

        public void SetRotation(Quaternion rot)
        {
            trans.rotation = rot;
        }

        public float GetLifeTime()
        {
            return originLifeTime;
        }

        public void SetScale(float scale)
        {
            // Multiplies the current scale, so repeated calls compound: calling it with 2 and then
            // with 2 again gives four times the start scale.
            trans.localScale = scale * trans.localScale;
        }

        public void SetScale(float x, float y, float z)
        {
            trans.localScale = new Vector3(x, y, z);
        }

        public void SetTarget(ITransformObject target_)
        {
            target = target_;
        }

        public void SetParent(Transform parent)
        {
            trans.parent = parent;
        }

        public void ResetTransform()
        {
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        /// <summary>
        /// 立即影藏特效(主要用于隐藏公共特效)
        /// </summary>
        public void Hide()
        {
            IsDead = true;
        }

        public void LateTick(float deltaTime)
        {
            if (IsDead)
                return;

            lifeTime -= deltaTime;

            // The effect is marked dead, but the target follow below still runs on this tick.
            if (lifeTime < 0.0f)
                IsDead = true;

            if (target != null)
            {
                // A destroyed target kills the effect immediately, skipping the position update.
                if (target.IsDestroyed)
                {
                    IsDead = true;
                    return;
                }

                if (obj == null || trans == null)
                    return;

                // The object is shown only when the target is active and the effect itself is
                // active.
                bool activeTarget = target.GetActive() && active;
                if (activeTarget != obj.activeSelf)
                {
                    obj.SetActive(activeTarget);
                }

                trans.position = target.GetPosition();
            }
        }
    }
}
