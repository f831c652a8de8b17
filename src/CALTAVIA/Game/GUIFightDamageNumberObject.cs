/*
 * Animates one floating number: SetText stores the target, sets the label, starts following the
 * target's model and plays the animation. Tick counts down the lifetime and moves the number's
 * parent along with the target plus a random offset. Once the time runs out or Destroy clears the
 * target, IsDead reports true so the owner can remove it.
 */
using UnityEngine;
using Client.Character;
using CALTAVIA.Unity;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
    public class GUIFightDamageNumberObject : MonoBehaviour
    {
        public UILabel lb;

        private TransformFollower2D follower = new TransformFollower2D();
        private Character target;
        private float leftTime = 0;
        private Transform trans;
        private Vector3 offset;
        private Vector3 height;
        private bool isFollowing;
        /// <summary>
        /// True once the lifetime is used up or the target is cleared; a fresh object whose
        /// follower never started stays at 0 and is dead at once.
        /// </summary>
        public bool IsDead { get { return leftTime <= 0 || target == null; } }
        /// <summary>
        /// The parent is the object being moved and, being the cloned template, the one handed back
        /// for pooling.
        /// </summary>
        public GameObject Root { get { return transform.parent.gameObject; } }

        public void SetText(Character character, object obj)
        {
            target = character;
            lb.SetTextEx(obj);
            InitFollower();

            // Turns on every child of the parent, since templates may keep their children
            // inactive.
            NGUITools.SetActiveChildren(transform.parent.gameObject, true);

            Animation anim = gameObject.GetComponent<Animation>();
            if (anim != null)
            {
                anim.Play();
            }
        }

        public void Tick(float deltaTime)
        {
            leftTime -= deltaTime;

            if (isFollowing && target != null)
            {
                follower.LateTick();
                // The random offset and height are added after the follower places the parent each
                // frame.
                trans.localPosition += offset + height;
            }

        }

        /// <summary>
        /// Stops following and the animation and clears the target, so IsDead becomes true; the
        /// GameObject itself is left for the owner to pool or destroy.
        /// </summary>
        public void Destroy()
        {
            isFollowing = false;
            follower.Clear();
            target = null;
            Animation anim = gameObject.GetComponent<Animation>();
            if (anim != null)
            {
                anim.Stop();
            }
        }

        private void InitFollower()
        {
            if (target == null || target.GetCharacterData() == null) return;
            CharacterView view = Singleton<UnityStageModelViewSystem>.Instance.GetView(target);
            if (view == null) return;



            trans = transform.parent;
            FFVector2 vec = Config.damagenumber.damageOffset;
            FFVector2 anchorVec = Config.damagenumber.damageOffsetAnchor;
            // For a random value r the offset is anchor + (2r - 1) * range, e.g. r = 0.75, range
            // 40 and anchor 10 give 30.
            offset.x = (Rand.Random() - 0.5f) * 2 * vec.x + anchorVec.x; 
            offset.y = (Rand.Random() - 0.5f) * 2 * vec.y + anchorVec.y;
            height = Vector3.zero;

            follower.Init(
                trans,
                view.GetSimpleTransform(),
                target.GetCharacterData().DamageNumShowHeight * Vector3.up,
                true,
                1f,
                0.5f
            );
            // The lifetime is set only when following starts; without a view for the target it is
            // left unchanged.
            leftTime = Config.damagenumber.damageNumVisibleTime;
            isFollowing = true;
        }
    }
}
