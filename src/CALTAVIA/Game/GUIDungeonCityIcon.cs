/*
 * Draws one dungeon's node on the chapter map and its linked DungeonSpot: rank icon, earned stars,
 * drop preview, and name or unlock hint, dimmed when DungeonMan does not allow the dungeon to
 * show. Show stores the id and rebuilds everything from config and DungeonMan. SetSelected and
 * SetHighlight only turn markers on, so only Show clears them. A click either reports why the
 * dungeon is unavailable or updates the dungeon list command to open this dungeon's info.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIDungeonCityIcon : GUIView {
        public UILabel city_name;
        public GameObject efftect;
        public UITransformStatus rankStatus;
        public UISprite[] starIcons;
        public UIUnifiedIcon dropIcon;
        public GameObject selectedGameObject;
        public GameObject highlightGameObject;
        public GameObject dropItemGameObject;
        public UILabel lockLabel;

        public DungeonSpot spot;

        public UISprite emptySprite;

        int dungeon_id;

        void Start() {
            UIEventUtils.OnClick(gameObject, OnClickBtnCity);
        }

        /// <summary>
        /// Selection, highlight and the spot's current marker are reset first, so a repeated Show
        /// returns the node to its plain state.
        /// </summary>
        public void Show(int dungeonId) {
            dungeon_id = dungeonId;
            selectedGameObject.SetActiveEx(false);
            highlightGameObject.SetActiveEx(false);
            SetIcon();
            SetStar();
            SetCityName();
            spot.currentGameObject.SetActiveEx(false);
        }

        public void SetSelected() {
            selectedGameObject.SetActiveEx(true);
        }

        public void SetHighlight() {
            highlightGameObject.SetActiveEx(true);
            spot.currentGameObject.SetActiveEx(true);
        }

        public int DungeonId {
            get { return dungeon_id; }
        }

        /// <summary>
        /// Always writes the first three star sprites, so starIcons needs at least three entries.
        /// Unfinished dungeons show none; a finished dungeon with 2 stars shows sprites 0 and 1 and
        /// hides sprite 2.
        /// </summary>
        void SetStar() {
            if (!Bean<DungeonMan>.Instance.IsFinished(dungeon_id)) {
                for (var i = 0; i < 3; ++i) {
                    starIcons[i].SetActiveEx(false);
                }
            }
            else {
                var starCount = Bean<DungeonMan>.Instance.GetStarCount(dungeon_id);
                for (var i = 0; i < 3; ++i) {
                    starIcons[i].SetActiveEx(i < starCount);
                }
            }
        }

        void SetIcon() {
            dropItemGameObject.SetActiveEx(false);

            var conf = Config.Get<ConfDungeon>(dungeon_id);
            if (conf == null) {
                return;
            }

            // An empty rank_icon_path falls back to status "1" on both this node and its spot.
            if (string.IsNullOrEmpty(conf.rank_icon_path)) {
                rankStatus.SetStatus("1");
                spot.rankStatus.SetStatus("1");
            }
            else {
                rankStatus.SetStatus(conf.rank_icon_path);
                spot.rankStatus.SetStatus(conf.rank_icon_path);
            }

            // Without a drop icon the method stops here, leaving the empty sprite, dimming, effect
            // and finish objects as they were.
            if (dropIcon == null) {
                return;
            }

            emptySprite.SetActiveEx(false);

            // Preview priority runs in three steps. First comes the first first-pass drop while
            // the dungeon is unfinished. Next comes the configured main drop item. Last comes the
            // empty sprite if the dungeon can show; otherwise nothing is displayed.
            if (conf.first_pass_drop_items != null && conf.first_pass_drop_items.Length > 0 && !Bean<DungeonMan>.Instance.IsFinished(dungeon_id)) {
                dropItemGameObject.SetActiveEx(true);

                dropIcon.SetSpriteFilterFlag(SpriteType._DungeonDropIcon_);
                dropIcon.Show(conf.first_pass_drop_items[0]);
            }
            else if (conf.main_drop_id > 0) {
                dropItemGameObject.SetActiveEx(true);
                dropIcon.SetSpriteFilterFlag(SpriteType._DungeonDropIcon_);
                dropIcon.Show(Config.Get<ConfItem>(conf.main_drop_id));
            }
            else if(Bean<DungeonMan>.Instance.CanShow(dungeon_id)) {
                emptySprite.SetActiveEx(true);
            }

            // Dungeons that can show get normal colors, the effect and the spot's finish objects;
            // the rest are darkened with those hidden.
            if (Bean<DungeonMan>.Instance.CanShow(dungeon_id)) {
                dropIcon.SetDarken(false);

                rankStatus.SetDarkenEx(false);
                efftect.SetActiveEx(true);
                if (spot.finishGameObjects != null) {
                    foreach (var finish in spot.finishGameObjects) {
                        finish.SetActiveEx(true);
                    }
                }
            }
            else {
                dropIcon.SetDarken(true);

                rankStatus.SetDarkenEx(true);
                efftect.SetActiveEx(false);
                if (spot.finishGameObjects != null) {
                    foreach (var finish in spot.finishGameObjects) {
                        finish.SetActiveEx(false);
                    }
                }
            }
        }

        void SetCityName() {
            city_name.SetTextEx(string.Empty);
            lockLabel.SetTextEx(string.Empty);

            var conf = Config.Get<ConfDungeon>(dungeon_id);
            if (conf == null) {
                return;
            }

            // Hidden dungeons get no name. The level hint appears only when there is no
            // predecessor or it is finished, and the role level is still below open_role_level:
            // level 20 against 25 shows the hint for 25.
            if (Bean<DungeonMan>.Instance.CanShow(dungeon_id)) {
                city_name.SetTextEx(Locale.L(conf.short_name));
            }
            else {
                if ((conf.pre_dungeon_id <= 0 || Bean<DungeonMan>.Instance.IsFinished(conf.pre_dungeon_id)) &&
                    Bean<RoleMan>.Instance.GetLevel() < conf.open_role_level) {
                    lockLabel.SetTextEx(Locale.L("ui.levelup.will.open" , conf.open_role_level));
                }

                city_name.SetTextEx(string.Empty);
            }
        }

        public void OnClickBtnCity() {
            string reason;
            if (!Bean<DungeonMan>.Instance.CanShow(dungeon_id, out reason)) {
                UIUtils.ShowSystemNormalMessage(reason);
                return;
            }

            // Opens nothing itself; it replaces the dungeon list command's action with one naming
            // this dungeon and its chapter and requesting the info panel.
            Bean<UIMan>.Instance.UpdateCmd<GUIDungeonList.Cmd>(cmd => {
                cmd.action = new GUIDungeonList.CmdActionOpenDungeonInfo {
                    ChapterId = Bean<DungeonMan>.Instance.GetDungeonChapterId(dungeon_id),
                    DungeonId = dungeon_id,
                    OpenInfo = true
                };
            });
        }
    }
}
