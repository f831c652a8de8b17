/*
 * Builds the ordered queues of tower UI show states that a caller dequeues to drive the tower
 * screen, and reports how long each state lasts. Most builders read the trial progress
 * (MaxPassedChapterId) from the DataRun singleton and split chapters into groups of three. The
 * remainder of that id modulo 3 picks the Base, Passed or Passing variant for each of the three
 * items. Once the last chapter is shown or all chapters are finished, they use a single fourth
 * item instead. Durations come from a dictionary built on the first GetStateDuraingTime call.
 * GetOpenDetailStateQueue also sets HideExceptIndex, and GetTowerModelStartPlayQueue sets the
 * trial data's fade-in flags, so calling either one changes shared state.
 */
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    public static class TowerAnimTools
    {
        /// <summary>
        /// Stays null until the first GetStateDuraingTime call fills it, so code reading this
        /// public field directly can see null. Setting it back to null makes the next lookup
        /// rebuild it from the constants below.
        /// </summary>
        public static Dictionary<ETowerUIShowState, float> stateDuraingTimeDic = null;
        #region 常量配置
        /// <summary>
        /// Durations in seconds, per the existing "0s" note below. InitStateDuraingTimeDic stores
        /// them as floats, and a value of 0 means the state adds no wait.
        /// </summary>
        public const int EnterTime = 3;
        public const int ItemFadeInTime = 1;
        public const int ItemShowTime = 0;
        public const int ItemBallBombTime = 0;
        public const int BufGetBirthTime = 2;
        public const float BufGetBombTime = 0.6f;
        public const int BufGetBombEndTime = 0;
        public const float CameraFocusTime = 1.2f;
        public const float CameraFocusNothingTime = 1.2f;
        public const float ShowChestBonusTime = 2f;

        public const float ShowTowerAttrUpEffectShowTime = 1.2f;
        public const float ShowTowerAttrUpEffectPrePareTime = 0.5f;
        #endregion

        /// <summary>
        /// Zero-based item index chosen by GetOpenDetailStateQueue: FocusCameraItem1, 2 and 3 set
        /// it to 0, 1 and 2. The FocusCameraItem4 path does not touch it, so there it keeps
        /// whatever value an earlier call left.
        /// </summary>
        public static int HideExceptIndex = 0;

        /// <summary>
        /// Uses Dictionary.Add, so listing a state twice throws ArgumentException when the table is
        /// first built. States left out, such as ShowAllUI, the Loop states, FadeInItem4Passed or
        /// ShowAttrUpEffectEnd, get 0 through the fallback in GetStateDuraingTime.
        /// </summary>
        private static void InitStateDuraingTimeDic()
        {
            stateDuraingTimeDic = new Dictionary<ETowerUIShowState, float>();
            stateDuraingTimeDic.Add(ETowerUIShowState.EnterWithAnim, EnterTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FadeInItem1, ItemFadeInTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FadeInItem2, ItemFadeInTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FadeInItem3, ItemFadeInTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FadeInItem4, ItemFadeInTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FadeInItem1Passed, ItemFadeInTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FadeInItem2Passed, ItemFadeInTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FadeInItem3Passed, ItemFadeInTime);
            //其他动画时间都写死为0s
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem1Base, ItemShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem2Base, ItemShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem3Base, ItemShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem4Base, ItemShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem1Passed, ItemShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem2Passed, ItemShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem3Passed, ItemShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem4Passed, ItemShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem1Passing, ItemShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem2Passing, ItemShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem3Passing, ItemShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowItem4Passing, ItemShowTime);

            //新增，变强动画，也是动画结束后才会执行下一个状态动画
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowAttrUpEffectBegin, ShowTowerAttrUpEffectShowTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowAttrUpEffectPrepare, ShowTowerAttrUpEffectPrePareTime);

            stateDuraingTimeDic.Add(ETowerUIShowState.ShowBonusGetBirth, BufGetBirthTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowBonusGetBomb, BufGetBombTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.ShowBonusGetEnd, BufGetBombEndTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FocusCameraItem1, CameraFocusTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FocusCameraItem2, CameraFocusTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FocusCameraItem3, CameraFocusTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FocusCameraItem4, CameraFocusTime);
            stateDuraingTimeDic.Add(ETowerUIShowState.FocusCameraNothing, CameraFocusNothingTime);

            stateDuraingTimeDic.Add(ETowerUIShowState.ShowChestBonus, ShowChestBonusTime);
        }

        /// <summary>
        /// Returns the 1-based ids of the group of three that holds the next chapter to play. For
        /// example, 0 passed gives {1,2,3}, 4 passed gives 4/3=1 and so {4,5,6}, and 6 passed takes
        /// the %3==0 branch to give {7,8,9}. If the last chapter is being shown or all are
        /// finished, it returns one element, tower_chapter_count, and callers tell the two cases
        /// apart by Length.
        /// </summary>
        public static int[] GetCurShowTowerChapterGroup()
        {
            DataTrialRun trialdata = Singleton<DataRun>.Instance.trials;

            int maxReachChapter = trialdata.MaxPassedChapterId;
            if(TowerTools.CurrentShowChapterIsLastChapter() || TowerTools.HasFinishAllChapter())
            {
                return new int[] { Config.towerconst.tower_chapter_count};
            }
            else
            {
                int[] chapters = new int[3];
                
                //需要考虑0的情况
                if (maxReachChapter % 3 == 0)
                {
                    chapters[0] = maxReachChapter + 1;
                    chapters[1] = maxReachChapter + 2;
                    chapters[2] = maxReachChapter + 3;
                }
                else
                {
                    int baseCount = maxReachChapter / 3;
                    chapters[0] = baseCount * 3 + 1;
                    chapters[1] = baseCount * 3 + 2;
                    chapters[2] = baseCount * 3 + 3;
                }

                return chapters;
            }
        }

        /// <summary>
        /// Returns the group that holds the last passed chapter, so the chapter just won stays on
        /// screen for its win animation. For example, 6 passed gives {4,5,6} rather than {7,8,9},
        /// and 4 passed also gives {4,5,6}. Unlike GetCurShowTowerChapterGroup, the single-element
        /// result depends only on HasFinishAllChapter.
        /// </summary>
        public static int[] GetLastShowTowerChapterGroup()
        {
            DataTrialRun trialdata = Singleton<DataRun>.Instance.trials;

            int maxReachChapter = trialdata.MaxPassedChapterId;
            if (TowerTools.HasFinishAllChapter())
            {
                return new int[] { Config.towerconst.tower_chapter_count };
            }
            else
            {
                //由于战胜章节后需要展示获取技能效果，这里需要确认展示的3个章节都是之前的章节
                int[] chapters = new int[3];

                // Handled apart from the %3==0 branch, which for 0 would give {-2,-1,0}.
                if(maxReachChapter == 0)
                {
                    chapters[0] = 1;
                    chapters[1] = 2;
                    chapters[2] = 3;
                }
                //需要考虑0的情况
                else if (maxReachChapter % 3 == 0)
                {
                    chapters[0] = maxReachChapter -2;
                    chapters[1] = maxReachChapter - 1;
                    chapters[2] = maxReachChapter;
                }
                else
                {
                    int baseCount = maxReachChapter / 3;
                    chapters[0] = baseCount * 3 + 1;
                    chapters[1] = baseCount * 3 + 2;
                    chapters[2] = baseCount * 3 + 3;
                }

                return chapters;
            }
        }

        /// <summary>
        /// Returns false only for the four Loop states, which are the states that end every queue
        /// built here and wait for input or for a new queue. It returns true for every other state.
        /// </summary>
        public static bool CheckIsIgnoreUpdateState(ETowerUIShowState state)
        {
            return !(state == ETowerUIShowState.LoopDoNothing
            || state == ETowerUIShowState.LoopWaitingToSelectBuf
            || state == ETowerUIShowState.LoopWaitToClickBonusBall
            || state == ETowerUIShowState.LoopShowChapterDetail
            );
        }

        /// <summary>
        /// 添加给予buf时播关小球/展示小球/获取buf的动画顺序
        /// </summary>
        /// <returns></returns>
        public static Queue<ETowerUIShowState> GetShowBufStateQueue()
        {
            // Shows the UI without the entry animation, opens the buff selection window, then
            // parks in LoopWaitingToSelectBuf.
            Queue<ETowerUIShowState> qeue = new Queue<ETowerUIShowState>();
            qeue.Enqueue(ETowerUIShowState.ShowAllUI);
            qeue.Enqueue(ETowerUIShowState.HideChapterName);
            qeue.Enqueue(ETowerUIShowState.EnterNoAnim);

            qeue.Enqueue(ETowerUIShowState.OpenSelectBufWin);
            qeue.Enqueue(ETowerUIShowState.LoopWaitingToSelectBuf);
            return qeue;
        }

        /// <summary>
        /// Hides the UI, plays the bonus birth effect (2 seconds), releases the UI and waits in
        /// LoopWaitToClickBonusBall. GetTowerFightWinStartQueue also copies this sequence in as its
        /// tail.
        /// </summary>
        public static Queue<ETowerUIShowState> GetShowChestStateQueue()
        {
            Queue<ETowerUIShowState> qeue = new Queue<ETowerUIShowState>();
            qeue.Enqueue(ETowerUIShowState.HideAllUI);
            qeue.Enqueue(ETowerUIShowState.HideChapterName);
            qeue.Enqueue(ETowerUIShowState.EnterNoAnim);
            qeue.Enqueue(ETowerUIShowState.ShowBonusGetBirth);
            qeue.Enqueue(ETowerUIShowState.ReleaseUI);
            qeue.Enqueue(ETowerUIShowState.LoopWaitToClickBonusBall);
            return qeue;
        }

        /// <summary>
        /// Meant to follow the bonus ball click. ShowAllFinish is inserted between ShowBonusGetEnd
        /// and ShowChestBonusOver only when GetCurTowerSatatus reports FinishAll. ShowBonusGetBomb
        /// (0.6) and ShowChestBonus (2) are the only states here with a nonzero duration.
        /// </summary>
        public static Queue<ETowerUIShowState> GetShowChestBonusStateQueue()
        {
            Queue<ETowerUIShowState> qeue = new Queue<ETowerUIShowState>();
            qeue.Enqueue(ETowerUIShowState.ShowBonusGetBomb);
            qeue.Enqueue(ETowerUIShowState.ShowAllUI);


            qeue.Enqueue(ETowerUIShowState.ShowChestBonus);
            qeue.Enqueue(ETowerUIShowState.ShowBonusGetEnd);
            ETowerFinishStatus status = TowerTools.GetCurTowerSatatus();
            if (status == ETowerFinishStatus.FinishAll)
                qeue.Enqueue(ETowerUIShowState.ShowAllFinish);

            qeue.Enqueue(ETowerUIShowState.ShowChestBonusOver);
            
            qeue.Enqueue(ETowerUIShowState.LoopDoNothing);
            return qeue;
        }

        public static Queue<ETowerUIShowState> GetOpenDetailStateQueue(int index)
        {
            Queue<ETowerUIShowState> qeue = new Queue<ETowerUIShowState>();
            qeue.Enqueue(ETowerUIShowState.HideMainInfo);
            qeue.Enqueue(ETowerUIShowState.OpenChapterDetail);
            // With 1-based chapter ids in a group such as {4,5,6}, chapter 4 gives 1 and so
            // FocusCameraItem1 with HideExceptIndex 0. Chapter 5 gives 2 and so Item2 with index
            // 1. Chapter 6 gives 0 and so Item3 with index 2.
            int levelInGroup = index % 3;
            if (TowerTools.CurrentShowChapterIsLastChapter() || TowerTools.HasFinishAllChapter())
            {
                // Matches the single-element group that GetCurShowTowerChapterGroup returns under
                // the same condition. HideExceptIndex is left unchanged on this path.
                qeue.Enqueue(ETowerUIShowState.FocusCameraItem4);
            }
            else
            {
                if (levelInGroup == 0)
                {
                    qeue.Enqueue(ETowerUIShowState.FocusCameraItem3);
                    HideExceptIndex = 2;
                }
                else if (levelInGroup == 1)
                {
                    qeue.Enqueue(ETowerUIShowState.FocusCameraItem1);
                    HideExceptIndex = 0;
                }
                else
                {
                    qeue.Enqueue(ETowerUIShowState.FocusCameraItem2);
                    HideExceptIndex = 1;
                }
            }
            qeue.Enqueue(ETowerUIShowState.OpenChapterDetailFinish);
            // Comes after the focus state, and on the three-item path HideExceptIndex has already
            // been set earlier in this same call.
            qeue.Enqueue(ETowerUIShowState.HideBallExcept);
            
            qeue.Enqueue(ETowerUIShowState.LoopShowChapterDetail);
            return qeue;
        }

        /// <summary>
        /// Resets the items to their resting states before closing the detail view. In the
        /// three-item case the remainder of MaxPassedChapterId modulo 3 gives how many of the group
        /// are already passed. For example, 4 passed gives group {4,5,6}, 4%3=1, so item 1 is
        /// Passed and items 2 and 3 are Base. A single-item group enqueues no item state, only the
        /// closing states.
        /// </summary>
        public static Queue<ETowerUIShowState> GetCloseDetailStateQueue()
        {
            int[] chapters = GetCurShowTowerChapterGroup();
            Queue<ETowerUIShowState> queue = new Queue<ETowerUIShowState>();
            DataTrialRun trialdata = Singleton<DataRun>.Instance.trials;
            if (chapters.Length == 3)
            {
                int reachLevel = trialdata.MaxPassedChapterId % 3;
                if (reachLevel == 0)
                {
                    queue.Enqueue(ETowerUIShowState.ShowItem1Base);
                    queue.Enqueue(ETowerUIShowState.ShowItem2Base);
                    queue.Enqueue(ETowerUIShowState.ShowItem3Base);
                }
                else if (reachLevel == 1)
                {
                    queue.Enqueue(ETowerUIShowState.ShowItem1Passed);
                    queue.Enqueue(ETowerUIShowState.ShowItem2Base);
                    queue.Enqueue(ETowerUIShowState.ShowItem3Base);
                }
                else if (reachLevel == 2)
                {
                    queue.Enqueue(ETowerUIShowState.ShowItem1Passed);
                    queue.Enqueue(ETowerUIShowState.ShowItem2Passed);
                    queue.Enqueue(ETowerUIShowState.ShowItem3Base);
                }
            }
            queue.Enqueue(ETowerUIShowState.CloseChapterDetail);
            queue.Enqueue(ETowerUIShowState.FocusCameraNothing);
            queue.Enqueue(ETowerUIShowState.ShowMainInfo);
            
            queue.Enqueue(ETowerUIShowState.LoopDoNothing);
            return queue;
        }

        /// <summary>
        /// Builds the after-victory sequence from the previous group, so the chapter just passed
        /// plays as Passing. For example, 6 passed gives {4,5,6} with items 1 and 2 Passed and item
        /// 3 Passing, and 5 passed gives item 1 Passed, item 2 Passing and item 3 Base. If every
        /// chapter is finished, only ShowItem4Passing is played.
        /// </summary>
        public static Queue<ETowerUIShowState> GetTowerFightWinStartQueue(bool hasChest)
        {
            DataTrialRun trialdata = Singleton<DataRun>.Instance.trials;
            Queue<ETowerUIShowState> queue = new Queue<ETowerUIShowState>();
            // The queue starts by locking the UI. Both endings below enqueue ReleaseUI before
            // their final Loop state, so input comes back before the wait.
            queue.Enqueue(ETowerUIShowState.LockUI);
            queue.Enqueue(ETowerUIShowState.HideChapterName);
            queue.Enqueue(ETowerUIShowState.UpdateChapterNameVisible);
            queue.Enqueue(ETowerUIShowState.EnterNoAnim);
            queue.Enqueue(ETowerUIShowState.ShowAllUI);
            int[] lastChapters = GetLastShowTowerChapterGroup();
            int reachChapter = trialdata.MaxPassedChapterId;

            //先展示前面应该固定展示的章节
            if (lastChapters != null)
            {
                if (lastChapters.Length == 1)
                {
                    //这里刚通关，处于通关动画上
                    queue.Enqueue(ETowerUIShowState.ShowItem4Passing);
                }
                else if (lastChapters.Length == 3)
                {
                    int reachLevel = reachChapter % 3;
                    if (reachLevel == 0)
                    {
                        queue.Enqueue(ETowerUIShowState.ShowItem1Passed);
                        queue.Enqueue(ETowerUIShowState.ShowItem2Passed);
                        queue.Enqueue(ETowerUIShowState.ShowItem3Passing);
                    }
                    else if (reachLevel == 1)
                    {
                        queue.Enqueue(ETowerUIShowState.ShowItem1Passing);
                        queue.Enqueue(ETowerUIShowState.ShowItem2Base);
                        queue.Enqueue(ETowerUIShowState.ShowItem3Base);
                    }
                    else
                    {
                        queue.Enqueue(ETowerUIShowState.ShowItem1Passed);
                        queue.Enqueue(ETowerUIShowState.ShowItem2Passing);
                        queue.Enqueue(ETowerUIShowState.ShowItem3Base);
                    }
                }
            }

            queue.Enqueue(ETowerUIShowState.ShowChapterName);
            // Plays after the chapter name appears. ShowAttrUpEffectEnd has no entry in the
            // duration table, so it lasts 0.
            queue.Enqueue(ETowerUIShowState.ShowAttrUpEffectPrepare);
            queue.Enqueue(ETowerUIShowState.ShowAttrUpEffectBegin);
            queue.Enqueue(ETowerUIShowState.ShowAttrUpEffectEnd);
            if (hasChest)
            {
                // Drains the chest queue into this one in order, so ReleaseUI and
                // LoopWaitToClickBonusBall from GetShowChestStateQueue become the tail.
                queue.Enqueue(ETowerUIShowState.HideAllBall);
                var chestQueue = GetShowChestStateQueue();
                while (chestQueue.Count > 0)
                {
                    queue.Enqueue(chestQueue.Dequeue());
                }
            }
            else
            {

                queue.Enqueue(ETowerUIShowState.ReleaseUI);
                queue.Enqueue(ETowerUIShowState.LoopDoNothing);
            }

            return queue;
        }

        /// <summary>
        /// Chooses among three openings. CurrentShowChapterIsLastChapter is tested before
        /// HasFinishAllChapter, so when both are true the last-chapter branch wins. The method sets
        /// hasShowItemFadeIn and hasPlayedEnterAnim on the trial data, so a second call returns the
        /// plainer Show variants instead of the fades.
        /// </summary>
        public static Queue<ETowerUIShowState> GetTowerModelStartPlayQueue()
        {
            DataTrialRun trialdata = Singleton<DataRun>.Instance.trials;
            Queue<ETowerUIShowState> queue = new Queue<ETowerUIShowState>();
            queue.Enqueue(ETowerUIShowState.HideChapterName);
            queue.Enqueue(ETowerUIShowState.UpdateChapterNameVisible);
            queue.Enqueue(ETowerUIShowState.EnterNoAnim);
            queue.Enqueue(ETowerUIShowState.ShowAllUI);
            if (TowerTools.CurrentShowChapterIsLastChapter())
            {
                if(!trialdata.hasShowItemFadeIn)
                {
                    queue.Enqueue(ETowerUIShowState.EnterNoAnim);
                    queue.Enqueue(ETowerUIShowState.FadeInItem4);
                    trialdata.hasShowItemFadeIn = true;
                }
                else
                {
                    queue.Enqueue(ETowerUIShowState.EnterNoAnim);
                    queue.Enqueue(ETowerUIShowState.ShowItem4Base);
                }
            }
            else if (TowerTools.HasFinishAllChapter())
            {
                queue.Enqueue(ETowerUIShowState.EnterNoAnim);
                queue.Enqueue(ETowerUIShowState.ShowItem4Passed);
            }
            else
            {
                // On the first entry the shared prefix is cleared and replaced with the full entry
                // sequence. From the table that is 3 for EnterWithAnim plus 1 for each of the
                // three fade-ins, 6 in all. Both flags are set so that neither the entry animation
                // nor the fade-ins play again.
                if (!trialdata.hasPlayedEnterAnim)
                {
                    queue.Clear();
                    queue.Enqueue(ETowerUIShowState.HideAllUI);
                    queue.Enqueue(ETowerUIShowState.HideChapterName);
                    queue.Enqueue(ETowerUIShowState.UpdateChapterNameVisible);
                    queue.Enqueue(ETowerUIShowState.EnterWithAnim);
                    queue.Enqueue(ETowerUIShowState.FadeInItem1);
                    queue.Enqueue(ETowerUIShowState.FadeInItem2);
                    queue.Enqueue(ETowerUIShowState.FadeInItem3);
                    queue.Enqueue(ETowerUIShowState.ShowAllUI);
                    trialdata.hasPlayedEnterAnim = true;
                    trialdata.hasShowItemFadeIn = true;
                }
                else if(!trialdata.hasShowItemFadeIn)
                {
                    queue.Enqueue(ETowerUIShowState.EnterNoAnim);
                    int reachLevel = trialdata.MaxPassedChapterId % 3;
                    if (reachLevel == 0)
                    {
                        queue.Enqueue(ETowerUIShowState.FadeInItem1);
                        queue.Enqueue(ETowerUIShowState.FadeInItem2);
                        queue.Enqueue(ETowerUIShowState.FadeInItem3);
                    }
                    else if (reachLevel == 1)
                    {
                        queue.Enqueue(ETowerUIShowState.FadeInItem1Passed);
                        queue.Enqueue(ETowerUIShowState.FadeInItem2);
                        queue.Enqueue(ETowerUIShowState.FadeInItem3);
                    }
                    else if (reachLevel == 2)
                    {
                        queue.Enqueue(ETowerUIShowState.FadeInItem1Passed);
                        queue.Enqueue(ETowerUIShowState.FadeInItem2Passed);
                        queue.Enqueue(ETowerUIShowState.FadeInItem3);
                    }
                    trialdata.hasShowItemFadeIn = true;


                }
                else
                {
                    // Fades already shown: the 0-duration Show states set the items at once, using
                    // the same remainder mapping.
                    queue.Enqueue(ETowerUIShowState.EnterNoAnim);
                    int reachLevel = trialdata.MaxPassedChapterId % 3;
                    if (reachLevel == 0)
                    {
                        queue.Enqueue(ETowerUIShowState.ShowItem1Base);
                        queue.Enqueue(ETowerUIShowState.ShowItem2Base);
                        queue.Enqueue(ETowerUIShowState.ShowItem3Base);
                    }
                    else if (reachLevel == 1)
                    {
                        queue.Enqueue(ETowerUIShowState.ShowItem1Passed);
                        queue.Enqueue(ETowerUIShowState.ShowItem2Base);
                        queue.Enqueue(ETowerUIShowState.ShowItem3Base);
                    }
                    else if (reachLevel == 2)
                    {
                        queue.Enqueue(ETowerUIShowState.ShowItem1Passed);
                        queue.Enqueue(ETowerUIShowState.ShowItem2Passed);
                        queue.Enqueue(ETowerUIShowState.ShowItem3Base);
                    }
                }
            }
            // Every path ends by showing the chapter name and parking in LoopDoNothing.
            queue.Enqueue(ETowerUIShowState.ShowChapterName);
            queue.Enqueue(ETowerUIShowState.LoopDoNothing);
            return queue;
        }

        /// <summary>
        /// Builds the table on the first call and returns 0 for any state it does not list. For
        /// example, FocusCameraItem2 gives 1.2 and HideAllUI gives 0.
        /// </summary>
        public static float GetStateDuraingTime(ETowerUIShowState type)
        {
            if (stateDuraingTimeDic == null)
            {
                InitStateDuraingTimeDic();
            }
            if (stateDuraingTimeDic.ContainsKey(type))
            {
                return stateDuraingTimeDic[type];
            }
            else
            {
                return 0;
            }
        }
    }
}
