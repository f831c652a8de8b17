/*
 * Shows one hero's tower buffs as a row of skill icons, each opening a skill tip when clicked.
 * InitUI runs once to bind each icon's click to its index. SetData then stores the buff list, and
 * the click handler reads that stored list by the same index, so icon i always refers to buff i.
 * Each buff id is resolved to a skill through the tower buff config's passive skill id before its
 * icon or tip can be shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITowerBuffShowItem : GUIView
    {
        public GUIHeroIconWithFeatureType heroIcon;
        public UILabel buffContentShow;

        public UISprite[] skillIcons;

        List<TowerBuffData> cachedBuffDataList;

        public void InitUI()
        {
            if (skillIcons != null)
            {
                for (int i = 0; i < skillIcons.Length; i++)
                {
                    var item = skillIcons[i];
                    if (item == null)
                        continue;
                    // Copying i into a local gives each click lambda its own index; capturing the
                    // for loop variable directly would share one variable that ends at
                    // skillIcons.Length.
                    var tempIndex = i;

                    UIEventUtils.OnClick(item, () => 
                    {
                        OnClickSkillItem(tempIndex);
                    });
                }
            }
        }

        public void SetVisible(bool value)
        {
            gameObject.SetActiveEx(value);
        }

        public void SetData(HeroIconViewData data, List<TowerBuffData> buffList, DataHero hero)
        {
            // A null icon data returns before anything is stored, so the previous buff list and
            // icon states remain.
            if (data == null)
                return;

            heroIcon.SetHeroIconData(data);
            cachedBuffDataList = buffList;

            // With no buff list every icon is hidden, and later clicks fall through because the
            // stored list is null.
            if (cachedBuffDataList == null)
            {
                for (int i = 0; i < skillIcons.Length; i++)
                {
                    var item = skillIcons[i];
                    if (item == null)
                        continue;

                    item.SetActiveEx(false);
                }

                return;
            }

            var count = buffList.Count;
            var iconCount = skillIcons.Length;
            for (int i = 0; i < iconCount; i++)
            {
                var item = skillIcons[i];

                // Icons past the buff count are hidden: two buffs with three icons shows icons 0
                // and 1 and hides icon 2.
                if (i >= count)
                {
                    item.SetActiveEx(false);
                    continue;
                }

                item.SetActiveEx(true);
                    
                // A null buff or an unresolved skill leaves the icon active but keeps its previous
                // sprite.
                if (cachedBuffDataList[i] == null)
                    continue;

                var conf = GetConfSkillByTowerBuffId(cachedBuffDataList[i].buffId);

                if (conf == null)
                {
                    continue;
                }

                item.SetSpriteEx(conf.icon_path);
            }
        }

        /// <summary>
        /// Builds one localized line per valid buff by passing the skill's localized name and
        /// description into the buff style key. Entries with invalid configs are logged and
        /// skipped. A null or empty list yields the localized no-buff text instead of an empty
        /// string.
        /// </summary>
        string GetShowContent(List<TowerBuffData> buffList)
        {
            if (buffList == null || buffList.Count == 0)
            {
                return Locale.L("ui_tower_no_buff_show_style");
            }

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < buffList.Count; i++)
            {
                if (buffList[i] == null)
                    continue;

                var id = buffList[i].buffId;

                var towerBufConf = Config.Get<ConfTowerBuff>(id);
                if (towerBufConf == null)
                {
                    LogMan.Crash("tower buff {0} is invalid!", id);
                    continue;
                }

                var skillConf = Config.Get<ConfSkill>(towerBufConf.passiveSkillId);
                if (skillConf == null)
                {
                    LogMan.Crash("tower buff {0}.passiveSkillId {1}  is invalid! ", id, towerBufConf.passiveSkillId);
                    continue;
                }

                sb.AppendLine(Locale.L("ui_tower_buff_show_style", Locale.L(skillConf.name), Locale.L(skillConf.desc)));
            }

            return sb.ToString();
        }

        void OnClickSkillItem(int index)
        {
            // The bounds check uses the stored list, so clicking an icon that SetData hid for
            // lacking a buff does nothing.
            if (index < 0 || index >= cachedBuffDataList.Count)
                return;

            var buffData = cachedBuffDataList[index];

            if (buffData == null)
                return;

            var skillConf = GetConfSkillByTowerBuffId(buffData.buffId);
            if (skillConf == null)
                return;

            // The tip is built for the hero holding the buff, using that hero's star and its own
            // level for this skill.
            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(buffData.herouuid);

            if (hero == null)
                return;

            var tip = UITipTool.CreateSkillTip(hero, hero.Star, 0, skillConf.id, hero.GetSkillLevelById(skillConf.id), false);

            if (tip != null)
            {
                // CreateSkillTip returns a builder; it is called with this item's rectangle in
                // UI-root space and the result is shown through navigation.
                Bean<UIMan>.Instance.NavigateShow(tip(null, UIUtils.WidgetRectInUIRoot(CacheGameObject)));
            }
        }

        /// <summary>
        /// Shared two-step lookup from buff id to skill config; it logs a crash at whichever step
        /// fails and returns null in that case.
        /// </summary>
        ConfSkill GetConfSkillByTowerBuffId(int towerBuffId)
        {
            var towerBufConf = Config.Get<ConfTowerBuff>(towerBuffId);
            if (towerBufConf == null)
            {
                LogMan.Crash("tower buff {0} is invalid!", towerBuffId);
                return null;
            }

            var conf = Config.Get<ConfSkill>(towerBufConf.passiveSkillId);
            if (conf == null)
            {
                LogMan.Crash("tower buff {0}.passiveSkillId {1}  is invalid! ", towerBuffId, towerBufConf.passiveSkillId);
            }

            return conf;
        }
    }
}
