/*
 * Fills one opponent card in the arena match list from a DataEnemyItem: the player name, a row of
 * stat labels and a troop of hero icons. SetData and SetDataSelf run the same checks and steps,
 * and differ only in where the server name goes in the top tournament view. Each failed check logs
 * and returns, so parts filled before it keep their new values and parts after it keep their old
 * ones. Once the icon array and the hero list both match the per-troop hero count, ShowTroopData
 * draws each slot.
 */
using CALTAVIA.Unity;
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIMatchVsItem : CALTAVIA.Unity.GUIView
    {
        public UILabel playerName;

        public UILabel[] labels;

        public UIUnifiedIcon[] heroIcons;

        public void IninUI()
        {

        }

        public void SetData(DataEnemyItem data, GUIArenaMain.UIType uiType)
        {
            if (data == null)
            {
                LogMan.Error("GUIMatchVsItem.SetData called but DataEnemyItem data is null!");
                return;
            }
            // In the top tournament the server name is added after the player name, as "Name
            // (Server)". When the server lookup returns null, the localized ui_mysterious_server
            // text is used in its place.
            if (uiType == GUIArenaMain.UIType.TopTournament)
            {
                ConfServerMultipleLanguage server = Bean<EnterMan>.Instance.GetConfServerById(data.serverId);
                playerName.SetTextEx(string.Format("{0} ({1})", data.playerName, server == null ? Locale.L("ui_mysterious_server") : server.Name));
            }
            else
            {
                playerName.SetTextEx(data.playerName);
            }

            if (data.showTexts == null)
            {
                LogMan.Error("GUIMatchVsItem.SetData called but DataEnemyItem data.showTexts is null!");
                return;
            }

            // Only min(labels, texts) labels are written. With 4 labels and 3 texts, the fourth
            // label keeps whatever text it had before.
            var end = Math.Min(labels.Length, data.showTexts.Count);
            for (var i = 0; i < end; ++i)
            {
                labels[i].SetTextEx(data.showTexts[i]);
            }

            // Both counts must equal hero_count_per_troop exactly, because ShowTroopData indexes
            // heroIcons and heroDatas by the same slot number up to that count.
            if (heroIcons == null || heroIcons.Length != Config.heroconst.hero_count_per_troop)
            {
                LogMan.Error("GUIMatchVsItem.SetData called but heroIconArray == null || heroIconArray.Length({0}) != Config.heroconst.hero_count_per_troop({1})",
                    (heroIcons == null ? "null" : heroIcons.Length.ToString()),
                    Config.heroconst.hero_count_per_troop);
                return;
            }

            if (data.heroDatas == null || data.heroDatas.Count != Config.heroconst.hero_count_per_troop)
            {
                LogMan.Error("GUIMatchVsItem.SetData called but data.heroDatas == null || data.heroDatas.Count != Config.heroconst.hero_count_per_troop");
                return;
            }

            ShowTroopData(data);
        }

        public void SetDataSelf(DataEnemyItem data, GUIArenaMain.UIType uiType)
        {
            if (data == null)
            {
                LogMan.Error("GUIMatchVsItem.SetData called but DataEnemyItem data is null!");
                return;
            }
            if (uiType == GUIArenaMain.UIType.TopTournament)
            {
                ConfServerMultipleLanguage server = Bean<EnterMan>.Instance.GetConfServerById(data.serverId);
                // Same as SetData, except the server comes first, as "(Server) Name".
                playerName.SetTextEx(string.Format("({1}) {0}", data.playerName, server == null ? Locale.L("ui_mysterious_server") : server.Name));
            }
            else
            {
                playerName.SetTextEx(data.playerName);
            }

            if (data.showTexts == null)
            {
                LogMan.Error("GUIMatchVsItem.SetData called but DataEnemyItem data.showTexts is null!");
                return;
            }

            var end = Math.Min(labels.Length, data.showTexts.Count);
            for (var i = 0; i < end; ++i)
            {
                labels[i].SetTextEx(data.showTexts[i]);
            }

            if (heroIcons == null || heroIcons.Length != Config.heroconst.hero_count_per_troop)
            {
                LogMan.Error("GUIMatchVsItem.SetData called but heroIconArray == null || heroIconArray.Length({0}) != Config.heroconst.hero_count_per_troop({1})",
                    (heroIcons == null ? "null" : heroIcons.Length.ToString()),
                    Config.heroconst.hero_count_per_troop);
                return;
            }

            if (data.heroDatas == null || data.heroDatas.Count != Config.heroconst.hero_count_per_troop)
            {
                LogMan.Error("GUIMatchVsItem.SetData called but data.heroDatas == null || data.heroDatas.Count != Config.heroconst.hero_count_per_troop");
                return;
            }

            ShowTroopData(data);
        }

        /// <summary>
        /// Walks every troop slot. A null icon is logged and skipped, and a null hero entry hides
        /// its icon. One HeroIconViewData instance is refilled and passed to Show for every slot.
        /// </summary>
        private void ShowTroopData(DataEnemyItem data)
        {
            var heroViewData = new HeroIconViewData();
            for (var i = 0; i < Config.heroconst.hero_count_per_troop; i++)
            {
                if (heroIcons[i] == null)
                {
                    LogMan.Error("heroIconArray[i] == null", i);
                    continue;
                }
                if (data.heroDatas[i] == null)
                {
                    heroIcons[i].SetActive(false);
                    continue;
                }


                heroViewData.isMain = data.heroDatas[i].isMainHero;
                // The built-in info dialog is turned off. Non-main heroes get their own click
                // handler below. The main hero's handlers are only cleared, so clicking it opens
                // nothing from this card.
                heroIcons[i].Params.HasInfoDialog = false;
                if (data.heroDatas[i].isMainHero)
                {
                    heroIcons[i].ResetClickEvent();
                    // The main hero's look and id come from the card-level fields of data. Only
                    // its stars and augite come from the slot entry.
                    heroViewData.faceId = data.faceId;
                    heroViewData.hairColorId = data.hairColor;
                    heroViewData.hairId = data.hairId;
                    heroViewData.heroId = data.mainHeroId;
                    heroViewData.upStar = data.heroDatas[i].heroUpStars;
                    heroViewData.augiteId = data.heroDatas[i].augiteId;
                }
                else
                {
                    heroViewData.heroId = data.heroDatas[i].heroId;
                    heroViewData.augiteId = data.heroDatas[i].augiteId;
                    heroViewData.upStar = data.heroDatas[i].heroUpStars;
                    // These values are copied into locals because heroViewData is reassigned on
                    // later iterations. The click closure must keep this slot's hero, augite and
                    // stars.
                    var heroId = heroViewData.heroId;
                    var augiteId = heroViewData.augiteId;
                    var star = heroViewData.upStar;
                    // Earlier click handlers are cleared first, so calling SetData again on the same
                    // card leaves only the handler for the current hero.
                    heroIcons[i].ResetClickEvent();
                    heroIcons[i].OnClickIcon += () =>
                    {
                        HeroTool.OpenHeroInfoDialog(heroId, augiteId, 1, star);
                    };
                }
                // The icon is reactivated because an earlier call may have hidden this slot for a
                // null hero entry.
                heroIcons[i].SetActive(true);
                heroIcons[i].Show(heroViewData);
            }
        }
    }
}
