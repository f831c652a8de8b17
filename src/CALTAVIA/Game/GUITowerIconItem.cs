/*
 * Draws one chapter button on the tower map. SetData hides the item when there is no data.
 * Otherwise it looks up ConfTowerMain and then its ConfDungeon for the name and icon, and picks
 * one of three states. UpdateState then applies the colours, flags and clickability for that
 * state.
 */
using CALTAVIA.Unity;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITowerIconItem : GUIView
    {
        /// <summary>
        /// The base and gray colour pairs for background, foreground and label are swapped in by
        /// UpdateState.
        /// </summary>
        public Color bgBaseColor;

        public Color fgBaseColor;

        public Color bgGrayColor;

        public Color fgGrayColor;

        public Color labelBaseColor;

        public Color labelGrayColor;

        public UIButton button;

        public Collider buttonCollider;

        public UISprite bg;

        public UISprite fg;

        public UILabel chapterName;

        public GameObject newFlag;

        public GameObject passedFlag;

        public UIButton getBuffButton;

        public Animation bgAnimation;

        /// <summary>
        /// The state is derived fresh on each SetData call and is not stored.
        /// </summary>
        private enum UIState
        {
            CanPlay,
            HasFinished,
            CannotPlay
        }

        public void SetData(DataTowerChapterItem data, int maxChapterId)
        {
            if (null == data)
            {
                SetVisible(false);
                return;
            }
            SetVisible(true);
            ConfTowerMain confTowerMainData =
                Config.Get<ConfTowerMain>(data.id);
            // A config failure returns after the item was made visible, leaving the name, icon and
            // state from the previous data.
            if (null == confTowerMainData)
            {
                LogMan.Crash("GUITowerIconItem.setData called but chapter is invalid! {0}", data.id);
                return;
            }
            int dungeonId = confTowerMainData.dungeonId;
            ConfDungeon confDungeonData = Config.Get<ConfDungeon>(dungeonId);
            if (null == confDungeonData)
            {
                LogMan.Crash("GUITowerIconItem.setData called but ConfTowerMain.dungeonId is invalid! {0} chapter id is {1}",
                    dungeonId, data.id);
                return;
            }
            chapterName.SetTextEx(confDungeonData.name.L());
            fg.SetSpriteEx(confTowerMainData.icon);
            UIState uiState;
            if (data.hasFinished)
            {
                uiState = UIState.HasFinished;
            }
            else
            {
                // A finished chapter is checked first. For an unfinished one, when `maxChapterId`
                // is 3, chapter 4 (difference 1) is playable and chapter 5 (difference 2) is
                // locked. Chapters at or below 4 stay playable.
                if (data.id - maxChapterId > 1)
                {
                    uiState = UIState.CannotPlay;
                }
                else
                {
                    uiState = UIState.CanPlay;
                }
            }
            UpdateState(uiState);
        }

        public void SetVisible(bool value)
        {
            CacheGameObject.SetActiveEx(value);
        }

        /// <summary>
        /// Each state sets the same widgets, so switching state fully overwrites the previous look.
        /// CannotPlay skips the label colour because it hides the label. Only CannotPlay disables
        /// the button, so finished chapters stay clickable.
        /// </summary>
        private void UpdateState(UIState cur)
        {
            if (UIState.CanPlay == cur)
            {
                newFlag.SetActiveEx(true);
                chapterName.SetColorIncludeAplhaEx(labelBaseColor);
                chapterName.SetActiveEx(true);
                bg.SetColorIncludeAplhaEx(bgBaseColor);
                bgAnimation.SetEnabledEx(true);
                bg.SetActiveEx(true);
                fg.SetColorIncludeAplhaEx(fgBaseColor);
                button.isEnabled = true;
                return;
            }
            if (UIState.HasFinished == cur)
            {
                newFlag.SetActiveEx(false);
                chapterName.SetColorIncludeAplhaEx(labelGrayColor);
               
                chapterName.SetActiveEx(true);
                bg.SetColorIncludeAplhaEx(bgGrayColor);
                bgAnimation.SetEnabledEx(false);
                bg.SetActiveEx(true);
                fg.SetColorIncludeAplhaEx(fgGrayColor);
                button.isEnabled = true;
                return;
            }
            newFlag.SetActiveEx(false);

            chapterName.SetActiveEx(false);
            bg.SetColorIncludeAplhaEx(bgGrayColor);
            bgAnimation.SetEnabledEx(false);
            bg.SetActiveEx(true);
            fg.SetColorIncludeAplhaEx(fgGrayColor);
            button.isEnabled = false;
        }

    }
}
