/*
 * Renders one arena fight-history row. It checks the item data, then fills in the opponent's name,
 * the size of the rank change with an arrow for its direction, a win or lose sprite, and how long
 * ago the fight was. It ends with one hero icon per troop slot. A bad-data check at either stage
 * logs a crash and returns early. Labels already written by then keep their new values.
 */
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;


namespace CALTAVIA.Game
{
    public class GUIArenaFightHistoryItem : UIListItem
    {
        public UISprite rankFightResultSprite;
        public UILabel lastFightTime;
        public UILabel playerName;
        public UILabel rankChanged;
        public UISprite rankChangeArrowSprite;
        public UIUnifiedIcon[] heroIcons;

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);

            DataArenaFightHistoryItemData itemData = d as DataArenaFightHistoryItemData;
            // Without the opponent data and its hero list the row cannot be drawn, so it is logged
            // and left unchanged.
            if (null == itemData || null == itemData.enemyData || null == itemData.enemyData.heroDatas)
            {
                LogMan.Crash("GUIArenaFightHistoryItem.OnItemDataUpdated called but data == null || data.enemyData == null || data.enemyData.heroDatas == null index is {0}"
                    , index);
                return;
            }

            playerName.SetTextEx(Locale.L("ui_trial_arena_fight_history_player_name_show", itemData.enemyData.GetNameTitle()));
            // The label shows the absolute value, so a drop of 3 and a rise of 3 both read 3; the
            // sign is carried only by the arrow sprite chosen below.
            rankChanged.SetTextEx(Locale.L("ui_trial_arena_fight_history_rank_offset", Mathf.Abs(itemData.rankOffset)));
            lastFightTime.SetTextEx(GetShowTimeStr(itemData.fightTime));
            // Positive offsets pick the up arrow, zero picks the equal sprite, and negative
            // offsets pick the down arrow.
            if (itemData.rankOffset > 0)
            {
                rankChangeArrowSprite.SetSpriteEx(Config.arenaconst.fight_history_sprite_rank_up);
            }
            else if (itemData.rankOffset == 0)
            {
                rankChangeArrowSprite.SetSpriteEx(Config.arenaconst.fight_history_sprite_rank_equal);
            }
            else
            {
                rankChangeArrowSprite.SetSpriteEx(Config.arenaconst.fight_history_sprite_rank_down);
            }

            if (itemData.win)
            {
                rankFightResultSprite.SetSpriteEx(Config.arenaconst.fight_history_sprite_win);
            }
            else
            {
                rankFightResultSprite.SetSpriteEx(Config.arenaconst.fight_history_sprite_lose);
            }

            // The troop size from config must equal both the number of icon widgets and the number
            // of hero entries. Otherwise the icons are left as they were, after the text and
            // sprites have already been updated.
            int itemCount = Config.heroconst.hero_count_per_troop;
            if (null == heroIcons || 
                heroIcons.Length != itemCount ||
                itemData.enemyData.heroDatas.Count != itemCount)
            {
                LogMan.Crash("heroList == null || heroList.Length != itemCount || data.enemyData.heroDatas.Count != itemCount");
                return;
            }
            // One view-data object is filled in and passed to each icon in turn. The face and hair
            // fields are assigned only for the main hero.
            HeroIconViewData heroData = new HeroIconViewData();
            for (int i = 0; i < itemCount; i ++)
            {
                // A null hero entry marks an empty slot, so its icon is hidden.
                if (null == itemData.enemyData.heroDatas[i])
                {
                    heroIcons[i].SetActive(false);
                    continue;
                }
                heroIcons[i].SetActive(true);

                bool isMainHero = itemData.enemyData.heroDatas[i].isMainHero;
                heroData.isMain = isMainHero;
                if (isMainHero)
                {
                    heroData.faceId = itemData.enemyData.faceId;
                    heroData.hairColorId = itemData.enemyData.hairColor;
                    heroData.hairId = itemData.enemyData.hairId;
                }
                heroData.upStar = itemData.enemyData.heroDatas[i].heroUpStars;
                heroData.heroId = itemData.enemyData.heroDatas[i].heroId;

                heroData.augiteId = itemData.enemyData.heroDatas[i].augiteId;

                heroIcons[i].Show(heroData);
            }
        }

        /// <summary>
        /// Turns the gap between now and the fight time into the largest whole unit. The thresholds
        /// are the seconds in 30 days, a week, a day, an hour and a minute, and integer division
        /// floors the count. Example: a gap of 200000 is at least 86400 but under 604800, so it
        /// gives 200000 / 86400 = 2 days. Any gap under 60, including a negative one, uses the
        /// seconds text, which takes no count.
        /// </summary>
        private string GetShowTimeStr(long time)
        {
            long intervalTime = Bean<TimeMan>.Instance.Now - time;
            string timeString;
            int count;
            if (intervalTime >= 2592000L)
            {
                count = (int)(intervalTime / 2592000L);
                timeString = Locale.L("ui_trial_arena_fight_history_time_month", count);
            }
            else if (intervalTime >= 604800L)
            {
                count = (int)(intervalTime / 604800L);
                timeString = Locale.L("ui_trial_arena_fight_history_time_week", count);
            }
            else if (intervalTime >= 86400L)
            {
                count = (int)(intervalTime / 86400L);
                timeString = Locale.L("ui_trial_arena_fight_history_time_day", count);
            }
            else if (intervalTime >= 3600L)
            {
                count = (int)(intervalTime / 3600L);
                timeString = Locale.L("ui_trial_arena_fight_history_time_hour", count);
            }
            else if (intervalTime >= 60L)
            {
                count = (int)(intervalTime / 60L);
                timeString = Locale.L("ui_trial_arena_fight_history_time_minute", count);
            }
            else
            {
                timeString = Locale.L("ui_trial_arena_fight_history_time_second");
            }

            return timeString;
        }

    }
}
