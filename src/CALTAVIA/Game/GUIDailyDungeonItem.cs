/*
 * List cell for one daily play in the main window. It shows the name, description, banner, first
 * main-drop icon, lock state, remaining plays and a hint badge, and opens the detail panel for
 * that play when clicked. The banner goes through the main window's texture holder. The cell
 * refreshes itself when the detail node finishes, so the play counts it shows stay current.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIDailyDungeonItem : UIListItem
    {
        public Collider selectedBtn;
        public UILabel nameLabel;
        public UILabel descLabel;
        public UILabel playDescLabel;
        public UITexture icon;
        public UISprite mainDropSprite;
        public GameObject lockGameObject;
        public UILabel unlockDescLabel;
        public UINewIndicator hint;
        /// <summary>
        /// Set by OnItemDataUpdated and read by the click handler and RefreshUI.
        /// </summary>
        ConfDailyPlay cachedConf; 
        protected override void OnStart()
        {
            base.OnStart();
            selectedBtn.gameObject.OnClick(OnClickPlayButton);
        }

        public override bool IsRightItemForData(object d)
        {
            return d is ConfDailyPlay;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            cachedConf = d as ConfDailyPlay;
            // Data that is not a ConfDailyPlay returns early and leaves the cell as it was.
            if (cachedConf == null)
                return;
            nameLabel.SetTextEx(Locale.L(cachedConf.name));
            descLabel.SetTextEx(Locale.L(cachedConf.desc));
           

            SetBackgroundTexture(cachedConf.icon_big);
            // Only the first main-drop icon is shown; a null or empty array hides the sprite.
            if (cachedConf.main_drop_icons != null && cachedConf.main_drop_icons.Length > 0)
            {
                mainDropSprite.SetActiveEx(true);
                mainDropSprite.SetSpriteEx(cachedConf.main_drop_icons[0]);
            }
            else
            {
                mainDropSprite.SetActiveEx(false);
            }
            RefreshUI(); 
        }

        void SetBackgroundTexture(string textureName)
        {
            // The banner is set only while the main window and its texture holder exist.
            GUIDailyDungeonMain window = Bean<UIMan>.Instance.GetWindow<GUIDailyDungeonMain>(WindowID.WinDailyDungeon);
            if (window == null)
                return;
            GUITextureHolder holder = window.GetTextureHolder();
            if (holder == null)
                return;
            // The field starts at 0, so the icon is registered on the first call and later calls
            // reuse that slot.
            if (textureHolderGroupIndex <= 0)
            {
                textureHolderGroupIndex = holder.RegisterUiTextureGroup(TextureReplaceMethod.TexDirect, icon);
            }
            holder.SetTexture(textureName, textureHolderGroupIndex);
        }
        int textureHolderGroupIndex;
        public void OnClickPlayButton()
        {
            // Clicks on locked plays do nothing.
            if (cachedConf != null && Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(cachedConf))
            {
                // onNodeFinish refreshes this cell when the detail panel finishes, so the
                // remaining plays and hint update.
                Bean<UIMan>.Instance.NavigateShow(new GUIDailyDungeonDetail.Cmd(CmdID.CmdDailyDungeonDetail, cachedConf.id), new UINodeEventListener
                {
                    onNodeFinish = e => RefreshUI()
                });
            }
        }
        void RefreshUI()
        {
            string descString;
            // The unlock reason fills the lock label only while locked; remaining plays show only
            // while unlocked.
            if (Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(cachedConf.id, out descString))
            {
                lockGameObject.SetActiveEx(false);
                icon.SetDarkenEx(false);
                playDescLabel.SetTextEx("dailydungeon_play_remaintimes".L(Bean<DailyPlayMan>.Instance.GetRemainPlayTimes(cachedConf),cachedConf.play_times));
            }
            else
            {
                lockGameObject.SetActiveEx(true);
                icon.SetDarkenEx(true);
                unlockDescLabel.SetTextEx(descString);
                playDescLabel.SetTextEx(string.Empty);
            }
            // The badge count is 1 when a hint is due and 0 otherwise.
            hint.SetNumEx(Bean<DailyPlayMan>.Instance.ShowHint(cachedConf) ? 1 : 0);
        }
    }
}
