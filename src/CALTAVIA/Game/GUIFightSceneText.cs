/*
 * Floating text in the fight scene that follows a target through TransformFollower2D, shown in
 * either the plain or the loot-picked style. One SetText overload follows any transform object;
 * the other follows a Character's view and also switches visibility with that character. The owner
 * calls LateTick each frame, checks IsDead to see whether lifeTime has run out, and calls Recycle
 * to clear the follower.
 */
namespace CALTAVIA.Game
{
    using Client.Character;
    using CALTAVIA.Fight;
    using CALTAVIA.Unity;
    using Unique;
    using UnityEngine;

    public class GUIFightSceneText : MonoBehaviour
    {
        private TransformFollower2D follower = new TransformFollower2D();
        public UILabel lblLoot;
        public UILabel lblPlain;
        /// <summary>
        /// Seconds left to live; float.MaxValue stands for no limit.
        /// </summary>
        private float lifeTime = float.MaxValue;
        public GameObject pickupLoot;
        public GameObject plainText;
        private TextType type;
        private Character target;
        private Transform trans;
        private Vector3 offset2D;

        public bool IsDead => this.lifeTime <= 0f;

        private void Start()
        {
            this.lblLoot.ChangeShader("Unlit/Text (AlphaTest)");
            this.lblPlain.ChangeShader("Unlit/Text (AlphaTest)");
        }

        public void Recycle()
        {
            this.follower.Clear();
        }

        public void SetLifeTime(float lifeTime_)
        {
            // A value of 0 or less becomes unlimited, while 2 gives two seconds.
            this.lifeTime = (lifeTime_ > 0f) ? lifeTime_ : float.MaxValue;
        }

        public void SetText(string text, UnityEngine.Color color, ITransformObject target_, Vector3 offset, TextType type_)
        {
            UILabel lblPlain;
            if (type_ == TextType.LootPicked)
            {
                // LootPicked writes to the loot label without changing which panel is active.
                // Every other type activates the plain panel and hides the loot one.
                lblPlain = this.lblLoot;
            }
            else
            {
                this.plainText.SetActive(true);
                this.pickupLoot.SetActive(false);
                lblPlain = this.lblPlain;
            }
            lblPlain.text = text;
            lblPlain.color = color;
            this.trans = base.transform;
            this.follower.Init(base.transform, target_, offset, false, 1f, 0.5f);
            this.offset2D = Vector3.zero;
            this.type = type_;
            // Clearing the target switches off the visibility checks in LateTick for this text.
            this.target = null;
        }

        public void SetText(Character target_, string text, UnityEngine.Color color, Vector3 offset, TextType type_, Vector3 offset2D_)
        {
            this.plainText.SetActive(true);
            this.pickupLoot.SetActive(false);
            this.lblPlain.text = text;
            this.lblPlain.color = color;
            this.trans = base.transform;
            this.target = target_;
            // The follower tracks the character's view transform taken from the stage view system.
            this.follower.Init(base.transform, Singleton<CALTAVIA.Fight.UnityStageModelViewSystem>.Instance.GetView(target).GetSimpleTransform(), offset, false, 1f, 0.5f);
            this.offset2D = offset2D_;
            this.type = type_;
        }

        public void SetOffset2D(Vector3 offset2D_)
        {
            this.offset2D = offset2D_;
        }

        public void LateTick(float deltaTime)
        {
            if (this.target != null)
            {
                // A monster name shows only while the target is visible and GetCurrentHP(false) is
                // below 1.0.
                if (this.type == TextType.MonsterName)
                {
                    base.gameObject.SetActive(this.target.Visible && (this.target.GetCurrentHP(false) < 1.0));
                }
                else
                {
                    base.gameObject.SetActive(this.target.Visible);
                }
            }
            if (base.gameObject.activeSelf)
            {
                // Following and the 2D offset are applied only while the object is active; the
                // offset is added after the follower has set the position.
                this.follower.LateTick();
                this.trans.localPosition += this.offset2D;
            }
            // The lifetime counts down even while the text is hidden.
            this.lifeTime -= deltaTime;
        }

        public enum TextType
        {
            MonsterName,
            PlayerName,
            LootName,
            LootPicked
        }
    }
}
