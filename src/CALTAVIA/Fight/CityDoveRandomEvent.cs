/*
 * Plays a one-off dove animation next to the host player's leader hero and drives it until it
 * ends. Init must run before OnEnter, because OnEnter reads infos[1], which throws
 * KeyNotFoundException on an empty dictionary. OnEnter uses the leader's config id to choose a
 * DoveInfo, makes a weighted random pick of an animation and bone, and starts that animation at
 * the bone. Tick then watches two latches: canTrans, set by the animation's own message, and
 * isMoved, set when the leader moves or changes. Once both are set, Tick jumps the animation to a
 * label, once only. OnExit kills the controller and clears the static showing flag.
 */
using UnityEngine;
using System.Collections.Generic;
using Metadata;
using Client;
using Client.Character;

namespace CALTAVIA.Fight
{
	public class CityDoveRandomEvent : RandomEvent
	{
        /// <summary>
        /// Set only by OnMessage when the animation sends "jinfei"; Tick jumps to a label only
        /// after this is true.
        /// </summary>
        bool canTrans = false;
        /// <summary>
        /// Latches the first time Tick sees the leader move, so the target label is chosen once and
        /// not re-chosen on later frames.
        /// </summary>
        bool isMoved = false;
        /// <summary>
        /// Makes GotoLabelWhenNotIn run at most once per event.
        /// </summary>
        bool transed = false;

        /// <summary>
        /// Static, so it is shared by every instance: true from OnEnter until OnExit.
        /// </summary>
        public static bool showing = false;
        /// <summary>
        /// Keyed by the leader's cfgId, not by DoveInfo.heroId; OnEnter falls back to key 1.
        /// </summary>
        static Dictionary<int, DoveInfo> infos = new Dictionary<int, DoveInfo>();

        /// <summary>
        /// animationId, probability and bones are parallel arrays read at the same index; events
        /// must hold at least two entries, since Tick reads events[0] and events[1].
        /// </summary>
        public class DoveInfo
        {
            public int heroId;
            public int[] animationId;
            public float[] probability;
            public string[] bones;
            public string[] events;
        }

        IAnimController animController;

        /// <summary>
        /// Clearing first matters: Dictionary.Add throws on a duplicate key, so calling Init a
        /// second time without it would fail. Keys 1 to 6 all share one DoveInfo object, so
        /// changing it through one key changes it for all six.
        /// </summary>
        public static void Init()
        {
            infos.Clear();

            DoveInfo defaultInfo = new DoveInfo();
            defaultInfo.heroId = 1;
            defaultInfo.animationId = new int[] { 1019, 1020 };
            defaultInfo.probability = new float[] { 0.8f, 0.2f };
            defaultInfo.bones = new string[] { "bip001_r_upperarm", "hh_head" };
            defaultInfo.events = new string[] { "qifei1", "qifei2" };

            for (int i = 1; i <= 6; i++)
            {
                infos.Add(i, defaultInfo);
            }
            infos.Add(305, new DoveInfo() { heroId = 305, animationId = new int[] { 1019 }, probability = new float[] { 1 }, bones = new string[] { "bip001_r_upperarm" }, events = new string[] { "qifei1", "qifei2" } });
            infos.Add(303, new DoveInfo() { heroId = 303, animationId = new int[] { 1020 }, probability = new float[] { 1 }, bones = new string[] { "hh_head" }, events = new string[] { "qifei1", "qifei2" } });
            infos.Add(302, new DoveInfo() { heroId = 302, animationId = new int[] { 1019 }, probability = new float[] { 1 }, bones = new string[] { "bip001_r_upperarm" }, events = new string[] { "qifei1", "qifei2" } });
            infos.Add(306, new DoveInfo() { heroId = 306, animationId = new int[] { 1019 }, probability = new float[] { 1 }, bones = new string[] { "bip001_r_upperarm" }, events = new string[] { "qifei1", "qifei2" } });

            infos.Add(304, new DoveInfo() { heroId = 1, animationId = new int[] { 1027, 1028 }, probability = new float[] { 0.8f, 0.2f }, bones = new string[] { "bip001_r_upperarm", "hh_head" }, events = new string[] { "qifei1", "qifei2" } });
        }

        int heroId = 0;

        public RandomEventType GetRandomType()
		{
			return RandomEventType.CityDove;
		}

		public void OnEnter()
		{
			var leader = Client.Character.HeroManager.Instance.GetHostLeader();

            // Cumulative weighted pick, for example with probabilities {0.8, 0.2}: value 0.5 is
            // below 0.8 and picks index 0 (animation 1019 at bip001_r_upperarm); value 0.9 fails
            // at 0.8, passes at 1.0 and picks index 1.
            float value = FightRandomMan.Instance.RandomSingle();

            float currentValue = 0;

            int animationId = 0;

            string bone = "";

            info = infos[1];

            if (infos.ContainsKey(leader.Data.cfgId))
            {
                info = infos[leader.Data.cfgId];
            }

            for (int i = 0; i < info.probability.Length; i++)
            {
                currentValue += info.probability[i];

                if (value < currentValue)
                {
                    animationId = info.animationId[i];
                    bone = info.bones[i];
                    break;
                }
            }

           
           FFVector3 pos = leader.GetBoneRealPosition(bone);
           FFVector3 rot = leader.Rotation.ToEuler();

            heroId = leader.Data.cfgId;

            startPosition = leader.Position;

            // OnMessage is passed as the animation's message callback, which is how canTrans gets
            // set.
            animController = FightAnimationManager.Instance.PreloadAndPlayAnimation(animationId, pos, rot, OnMessage);
            
            showing = true;
        }

		/// <summary>
		/// Returning true asks StageRandomEventManager to call OnExit and drop the event. It also
		/// returns true when there is no controller, during a cutscene, while a camera animation
		/// plays, or when the leader has a TransformPresent; so any of these ends the event rather
		/// than pausing it.
		/// </summary>
		public bool Tick(float deltaTime)
		{

            if (animController == null || StageManager.Instance.IsInCutSceneAnim || FightAnimationManager.Instance.HasAnimPlayingWithCamera())
            {
                return true;
            }

            var leader = Client.Character.HeroManager.Instance.GetHostLeader();


            if (leader != null)
            {
                if(leader.TransformPresent != null)
                {
                    return true;
                }

                // True if the leader is now a different hero, is moving, or is at least 0.01 units
                // from where it stood at OnEnter.
                bool isHeroMoved = !(heroId == leader.Data.cfgId && !leader.IsMoving()) || (leader.Position - startPosition).magnitude >= 0.01f;

                // The label depends on timing. If the message has already arrived, events[0] is
                // used; if the leader moves first, events[1] is used, and the jump below waits
                // until canTrans turns true.
                if (!isMoved && isHeroMoved)
                {
                    isMoved = true;
                    if (canTrans)
                    {
                        animationEvent = info.events[0];
                    }
                    else
                    {
                        animationEvent = info.events[1];
                    }
                }
            }

            if (!transed && isMoved && canTrans)
            {
                transed = true;
                animController.GotoLabelWhenNotIn(animationEvent);
            }


            // Ends the event once the animation has played out, whether or not the leader moved.
            if (animController.Finished)
            {
                return true;
            }

			return false;
		}

		public void OnExit()
		{
			// The null check lets OnExit run twice (for example from Clear after a Tick already
			// ended the event) without a second Kill.
			if (animController != null)
			{
				animController.Kill();
                animController = null;

            }

			showing = false;
		}

        private void OnMessage(string msg)
        {
            if (msg == "jinfei")
            {
                canTrans = true;
            }
        }

        private FFVector3 startPosition;
        private CityDoveRandomEvent.DoveInfo info;
        private string animationEvent;
    }
}
