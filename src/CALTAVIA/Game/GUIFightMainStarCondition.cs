/*
 * Lists the stage's star conditions in a fold-out panel during a fight. Init loads the
 * descriptions for the current dungeon and hides the panel in co-op, in newbie dungeons or when
 * there are no descriptions; otherwise it wires the fold buttons and starts unfolded. Each Tick
 * compares every star's completion with the last value seen and unfolds the panel on any change.
 * While the panel is shown it also recolors labels and complete marks, folds the panel once the
 * fold timer runs out, and refreshes the progress text. Folding and unfolding slide goStarRoot
 * toward transHide or transShow over 0.3 seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Fight;
using Client;
using Unique;
using CALTAVIA.Unity;
using Unity = CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightMainStarCondition : MonoBehaviour
    {
        public GameObject[] goStars;
        public GameObject[] goCompleteStars;
        public UILabel[] lbConditionDesc;
        public Color completeColor;
        public Color failColor;

        public GameObject goStarRoot;
        public Collider btnFold;
        public Collider btnUnFold;

        public GameObject goFold;
        public GameObject goUnFold;

        public Transform transShow;
        public Transform transHide;

        /// <summary>
        /// Init replaces this limit with the configured fold time.
        /// </summary>
        private Counter foldTimer = new Counter(5);

        /// <summary>
        /// False while the panel is folded or unfolding, which freezes star marks and label colors
        /// until an unfold finishes.
        /// </summary>
        private bool isShow = false;
        private bool isFold = false;

        private Vector3 startPosition;

        /// <summary>
        /// Last completion state seen for each star index, grown the first time each star is seen.
        /// </summary>
        private List<bool> completeStatus = new List<bool>();

        private string[] starDesc;
        /// <summary>
        /// Last progress text for each label, so a label is rewritten only when its text changes.
        /// </summary>
        private string[] starProgress;

        public void Init()
        {
            starDesc = Singleton<StageAchievementManager>.Instance.StarAchievementDescription(
            StageManager.Instance.CurrentDungeonID);
            if(StageManager.Instance.IsCoopBattle() ||      // 组队玩法 闪黑问题，临时解决小星星不显示
               StageManager.Instance.IsNewbieDungeon() ||   // 新手副本
               starDesc == null)
            {
                gameObject.SetActiveEx(false);
                return;
            }
            foldTimer.Redefine(Config.fight.ui.starConditionFoldTime);
            gameObject.SetActiveEx(true);
            if (btnFold != null)
            {
                // btnUnFold is wired under the same check as btnFold.
                btnFold.OnClick(OnFold);
                btnUnFold.OnClick(OnUnFold);
            }
            goFold.SetActiveEx(true);
            goUnFold.SetActiveEx(false);

            isFold = false;
            isShow = true;

            if(goCompleteStars != null)
            {
                for (int i = 0; i < goCompleteStars.Length; ++i)
                {
                    goCompleteStars[i].SetActiveEx(false);
                }
            }

            starProgress = new string[lbConditionDesc.Length];

            SetStarProgress();
        }

        public void Tick(float deltaTime)
        {
            if(!gameObject.activeInHierarchy)       // 闪黑问题，已经在init时候设置非活动状态
            {
                return;
            }
            if (goCompleteStars != null)
            {
                for (int i = 0; i < goCompleteStars.Length; ++i)
                {
                    bool isStarComplete = StageManager.Instance.CurrentStageData.IsStarComplete(i);

                    // The first reading for a star only records it, so stars that are already
                    // complete do not trigger an unfold.
                    if (completeStatus.Count <= i)
                    {
                        completeStatus.Add(isStarComplete);
                    }
                    else
                    {
                        if (completeStatus[i] != isStarComplete)
                        {
                            completeStatus[i] = isStarComplete;

                            // A change in completion unfolds the panel and restarts the fold timer
                            // through OnUnFold.
                            OnUnFold();
                        }
                    }

                    if (isShow)
                    {
                        GameObject go = goCompleteStars[i];
                        go.SetActiveEx(isStarComplete);
                        if (lbConditionDesc != null && lbConditionDesc.Length > i)
                        {
                            if (isStarComplete)
                            {
                                lbConditionDesc[i].SetColorEx(completeColor);
                            }
                            else
                            {
                                lbConditionDesc[i].SetColorEx(failColor);
                            }
                        }
                    }
                }
            }

            if (!isFold)
            {
                // The timer counts only while the panel is unfolded; when Increase returns true,
                // the panel folds.
                if (foldTimer.Increase(deltaTime))
                {
                    OnFold();
                }
            }

            SetStarProgress();
        }

        private void SetStarProgress()
        {
            if (starDesc == null || lbConditionDesc == null || starProgress == null) return;

            for (int i = 0; i < goStars.Length; ++i)
            {
                if (starDesc.Length <= i)       // 星星数没有那么多
                {
                    goStars[i].SetActiveEx(false);
                    continue;
                }
                goStars[i].SetActiveEx(true);
                if (lbConditionDesc.Length > i)
                {
                    var progressDesc = Singleton<StageAchievementManager>.Instance.StarAchievementProgress(i);
                    // Skips labels whose progress text is unchanged since the last write.
                    if(starProgress[i] != null && starProgress[i] == progressDesc)
                        continue;
                    var desc = string.Format("{0}{1}", starDesc[i], progressDesc);
                    lbConditionDesc[i].SetTextEx(desc);
                    starProgress[i] = progressDesc;
                }
            }
        }

        private void OnFold()
        {
            if(!isFold)
            {
                // The slide starts from the root's current position, not from transShow.
                if(goStarRoot != null)
                    startPosition = goStarRoot.transform.localPosition;
                var aniComp = new PropertyAnimation(PropertyFoldAnimation, 0.3f, 0, Curve.Linear);
                Bean<UIMan>.Instance.animationMan.AddAnim(aniComp);
                isFold = true;
                isShow = false;
            }
        }

        private void OnUnFold()
        {
            if (isFold)
            {
                if(goStarRoot != null)
                    startPosition = goStarRoot.transform.localPosition;
                var aniComp = new PropertyAnimation(PropertyUnFoldAnimation, 0.3f, 0, Curve.Linear);
                Bean<UIMan>.Instance.animationMan.AddAnim(aniComp);
                isFold = false;
            }

            // Reset runs even when the panel is already unfolded, so every call postpones the
            // automatic fold.
            foldTimer.Reset();
        }

        private void PropertyFoldAnimation(float factor)
        {
            if (goStarRoot != null)
            {
                // Linear interpolation: a start of (0,0), a hide point of (0,-100) and a factor of
                // 0.5 give (0,-50).
                goStarRoot.transform.localPosition = startPosition + (transHide.localPosition - startPosition) * factor;
            }

            // When the animation ends, the fold button is swapped for the unfold button.
            if(ExtendedFloat.IsZero(factor - 1))
            {
                goFold.SetActiveEx(false);
                goUnFold.SetActiveEx(true);
            }
        }

        private void PropertyUnFoldAnimation(float factor)
        {
            if (goStarRoot != null)
            {
                goStarRoot.transform.localPosition = startPosition + (transShow.localPosition - startPosition) * factor;
            }

            if (ExtendedFloat.IsZero(factor - 1))
            {
                goFold.SetActiveEx(true);
                goUnFold.SetActiveEx(false);
                // Re-enables the star marks and colors that OnFold froze.
                isShow = true;
            }
        }
    }
}
