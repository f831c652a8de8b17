/*
 * A connector line from one tech node to another in the research tree. Init places the line at the
 * start node's icon, rotates it toward the end node and stretches it to reach that node. Refresh
 * sets the foreground fill to empty or full from the end tech's prerequisite and unlock state.
 * When the end tech is newly unlocked, Refresh instead starts a fill animation. Update runs that
 * fill over animTime unscaled seconds and then refreshes the end node with its unlock effect on.
 */
using System.Collections.Generic;
using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionFacilityResearchTechLine : GUIView
    {
        #region UI
        public UISprite spriteBg;
        public Transform transformFg;
        #endregion

        #region Logic
        private GUIFactionFacilityResearchTech startTech;
        private GUIFactionFacilityResearchTech endTech;

        private const float animTime = 1f;
        private bool playAnim;
        /// <summary>
        /// This is the time elapsed in the current fill animation, in seconds. It is capped at
        /// animTime.
        /// </summary>
        private float executeTime;
        #region Custom Methods
        public void Init(GUIFactionFacilityResearchTech start, GUIFactionFacilityResearchTech end)
        {
            playAnim = false;
            executeTime = 0f;

            startTech = start;
            endTech = end;

            // rotation
            Vector3 startPos = start.CacheTransform.localPosition;
            Vector3 dPos = end.CacheTransform.localPosition - startPos;
            // The line starts at the start node's icon root and not at the node's own origin.
            CacheTransform.localPosition = startPos + start.GetIconRootPosition();

            // Vector3.Angle gives an unsigned 0–180 angle from the x axis, so the sign is taken
            // from dPos.y. An offset of (0,-100) gives 90, which is applied as -90.
            float angle = Vector3.Angle(new Vector3(1, 0, 0), dPos.normalized);
            if (dPos.y < 0)
            {
                CacheTransform.localEulerAngles = new Vector3(0, 0, -angle);
            }
            else
            {
                CacheTransform.localEulerAngles = new Vector3(0, 0, angle);
            }
            // The background sprite is stretched along x to span the distance between the nodes. A
            // 300 distance with a 100-wide sprite gives a scale of 3.
            CacheTransform.localScale = new Vector3(dPos.magnitude / spriteBg.width, 1, 1);

            Refresh(null);
        }

        public void Refresh(List<int> newUnlockTechs)
        {
            DataFactionTech endData = Bean<FactionResearchMan>.Instance.GetTechDataByID(endTech.TechID);

            // The line fills only when the start tech satisfies the end tech's prerequisite.
            // Otherwise it stays empty.
            if (endData.CheckPreTechIsEnough(Bean<FactionResearchMan>.Instance.GetTechDataByID(startTech.TechID)))
            {
                if (newUnlockTechs != null && newUnlockTechs.Contains(endTech.TechID))
                {
                    // A newly unlocked end tech starts from an empty fill, and Update then grows
                    // it.
                    transformFg.localScale = new Vector3(0, 1, 1);
                    playAnim = true;
                    executeTime = 0f;
                }
                else
                {
                    transformFg.localScale = new Vector3(endData.isUnlock ? 1 : 0, 1, 1);
                }
            }
            else
            {
                transformFg.localScale = new Vector3(0, 1, 1);
            }
        }

        void Update()
        {
            if (playAnim)
            {
                // Unscaled time keeps the fill moving even when Time.timeScale is zero.
                executeTime += Time.unscaledDeltaTime;
                if (executeTime >= animTime)
                {
                    // Clamping makes the last frame land exactly on a full fill of 1. Halfway
                    // through, at 0.5 s, the fill is 0.5.
                    executeTime = animTime;
                    playAnim = false;
                    
                    // Only now does the end node leave its locked look and play its unlock effect.
                    endTech.Refresh(null, true);
                }

                transformFg.localScale = new Vector3(executeTime / animTime, 1, 1);
            }
        }

        public void Clear()
        {
            startTech = null;
            endTech = null;
        }
        #endregion
        #endregion
    }
}
