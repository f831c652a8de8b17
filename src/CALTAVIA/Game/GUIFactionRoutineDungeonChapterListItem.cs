/*
 * Renders one chapter of the faction routine dungeon as a list cell and sends its three buttons to
 * other windows. OnItemDataUpdated stores the bound row in currentChapter. It then builds
 * unlocked, challenging, open-today and passed flags from the chapter and from
 * FactionRoutineDungeonMan, and uses them to switch labels, markers, progress and greyscale. The
 * click handlers read currentChapter, so they act on whichever row was bound last. The background
 * is loaded through the chapters window's shared TextureHolder, which registers this cell's two
 * textures as one group the first time and reuses that group index afterward.
 */
using CALTAVIA.Unity;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIFactionRoutineDungeonChapterListItem : UIListItem {
        [SerializeField]
        UILabel labelName;
        [SerializeField]
        UILabel labelTitle;
        [SerializeField]
        UILabel labelLocked;
        [SerializeField]
        UILabel labelProgress;
        [SerializeField]
        UISprite progress;
        [SerializeField]
        Collider buttonEnter;
        [SerializeField]
        Collider buttonRankings;
        [SerializeField]
        Collider buttonPointReward;
        [SerializeField]
        UITexture backgroundMask;
        [SerializeField]
        UITexture backgroundSprite;
        [SerializeField]
        GameObject goLocked;
        [SerializeField]
        GameObject goReward;
        [SerializeField]
        GameObject goRanking;
        [SerializeField]
        GameObject goFinished;
        [SerializeField]
        GameObject goProgress;
        [SerializeField]
        GameObject goChallenging;
        [SerializeField]
        GameObject goPointReward;

        /// <summary>
        /// Null when the bound data is not a chapter; the enter and rankings handlers then return
        /// without navigating.
        /// </summary>
        DataFactionRoutineDungeonChapter currentChapter;
        /// <summary>
        /// Stays zero until the first registration; SetBackgroundTexture treats any value of zero
        /// or less as not yet registered.
        /// </summary>
        int textureHolderGroupIndex;

        /// <summary>
        /// Handlers are attached once; later rebinding only changes currentChapter, which they read
        /// at click time.
        /// </summary>
        protected override void OnStart() {
            base.OnStart();

            buttonEnter.OnClick(OnClickButtonEnter);
            buttonRankings.OnClick(OnClickButtonRankings);
            buttonPointReward.OnClick(OnClickButtonPointReward);
        }

        public override void OnItemDataUpdated(int i, object d) {
            base.OnItemDataUpdated(i, d);

            // assume DataFactionRoutineDungeonChapter
            var chapter = d as DataFactionRoutineDungeonChapter;
            // Assigned before the null check so that an empty row also clears the chapter the
            // buttons would act on.
            currentChapter = chapter;
            if (chapter == null) {
                Clear();
                return;
            }

            var currentChapterId = Bean<FactionRoutineDungeonMan>.Instance.CurrentChapterId;
            var isChallenging = chapter.ID == currentChapterId;
            var isUnlocked = chapter.Unlocked;
            // True once earned points reach the total, for example 30 of 30; it only suppresses
            // the challenging marker.
            var isExpired = chapter.EarnedPoints >= chapter.TotalPoints;
            var isNotExipred = Bean<FactionRoutineDungeonMan>.Instance.IsChapterOpenToday(chapter.ID);
            // A negative comparison result counts as passed, meaning the chapter orders before the
            // current one.
            var isPass = Bean<FactionRoutineDungeonMan>.Instance.CompareToCurrentChapter(chapter.ID) < 0;

            if (isUnlocked) {
                labelName.SetTextEx(chapter.Name);
                labelTitle.SetTextEx(chapter.Title);
            } else {
                labelName.SetTextEx(string.Empty);
                labelTitle.SetTextEx(string.Empty);
            }

            goRanking.SetActiveEx(isUnlocked);
            goLocked.SetActiveEx(!isUnlocked);
            SetBackgroundTexture(chapter.BackgroundImage);
            if(backgroundSprite != null) {
                backgroundSprite.grayScale = !isUnlocked;
            }
            if(backgroundMask != null) {
                backgroundMask.grayScale = true;
            }

            labelLocked.SetTextEx(string.Empty);

            goChallenging.SetActiveEx(isChallenging && !isExpired);
            // Requires the chapter to be not open today, while goProgress below requires it to be
            // open, so the finished marker and the progress bar never show together.
            goFinished.SetActiveEx(isUnlocked && !isNotExipred && isPass);
            goProgress.SetActiveEx((isUnlocked && isNotExipred));
            if (isUnlocked&&isNotExipred) {
                int currentPoint = chapter.EarnedPoints;
                int TotalPoint = chapter.TotalPoints;
                // Example: 15 of 60 points gives 0.25, so the label is formatted with 25 and the
                // fill is 0.25.
                float percent = (float)currentPoint / (float)TotalPoint;
                // A pooled builder may still hold earlier text, so its length is reset before
                // formatting, and it is returned to the pool after use.
                StringBuilder builder = ObjectPool<StringBuilder>.Alloc();
                builder.Length = 0;
                builder.AppendFormat(FactionRoutineDungeonStrings.ChapterProgress, (int)(percent * 100f));
                labelProgress.SetTextEx(builder.ToString());
                ObjectPool<StringBuilder>.Dealloc(builder);
                if(progress != null) {
                    progress.fillAmount = percent;
                }
            }
                
            goReward.SetActiveEx(isUnlocked);
            // The point-reward badge needs unclaimed rewards (available greater than acquired) and
            // no faction change today.
            goPointReward.SetActiveEx(isUnlocked && chapter.AvailableRewardCount > chapter.AcquiredRewardCount && !Bean<LocalUserFactionMan>.Instance.IsChangedFactionToday);
        }

        /// <summary>
        /// Public so that the chapters window's tutorial step can trigger it. The lock check runs
        /// first, so a locked chapter shows the locked message even if it is not open today.
        /// </summary>
        public void OnClickButtonEnter() {
            if (currentChapter == null) {
                return;
            }

            if (!currentChapter.Unlocked) {
                UIUtils.ShowSystemErrorMessage(FactionRoutineDungeonStrings.ChapterLocked);
                return;
            }

            if (!Bean<FactionRoutineDungeonMan>.Instance.IsChapterOpenToday(currentChapter.ID)) {
                UIUtils.ShowSystemErrorMessage(FactionRoutineDungeonStrings.ChapterFinished);
                return;
            }

            var cmd = new GUIFactionRoutineDungeon.Cmd(); {
                cmd.ChapterId = currentChapter.ID;
            }
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }

        void OnClickButtonRankings() {
            if (currentChapter == null) {
                return;
            }

            Bean<UIMan>.Instance.NavigateShow(new GUIFactionRoutineDungeonFactionRanking.Cmd(currentChapter.ID));
        }

        /// <summary>
        /// The command carries currentChapter as it is, without the null check used by the other
        /// handlers.
        /// </summary>
        void OnClickButtonPointReward() {
            var cmd = new GUIFactionRoutineDungeonRewards.Cmd(); {
                cmd.Chapter = currentChapter;
            }
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }

        void SetBackgroundTexture(string textureName) {
            if(GUIFactionRoutineDungeonChapters.Instance == null) {
                return;
            }

            var textureHolder = GUIFactionRoutineDungeonChapters.Instance.TextureHolder;
            if(textureHolder == null) {
                return;
            }

            // Registration is lazy. It needs the chapters window and its TextureHolder, and it
            // ties backgroundSprite and backgroundMask together so that one SetTexture call
            // updates both.
            if(textureHolderGroupIndex <= 0) {
                textureHolderGroupIndex =
                    textureHolder.RegisterUiTextureGroup( 
                        TextureReplaceMethod.TexDirect, 
                        new[] { backgroundSprite, backgroundMask }
                );
            }
            textureHolder.SetTexture(textureName, textureHolderGroupIndex);
        }

        /// <summary>
        /// Resets only the name, title, background textures and four state markers; ranking,
        /// reward, point-reward and progress label are left as they were.
        /// </summary>
        void Clear() {
            labelName.SetTextEx(string.Empty);
            labelTitle.SetTextEx(string.Empty);
            backgroundSprite.SetTextureEx(null);
            backgroundMask.SetTextureEx(null);
            goLocked.SetActiveEx(false);
            goChallenging.SetActiveEx(false);
            goFinished.SetActiveEx(false);
            goProgress.SetActiveEx(false);
        }
    }
}
