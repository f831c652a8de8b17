/*
 * Renders one tower buff row. When no hero holds the buff it shows an empty-state panel; otherwise
 * it shows the holder's head icon and the buff's name, description and icon. Those come from two
 * config lookups: the tower buff config maps the buff id to a passive skill id, and the skill
 * config supplies the texts and sprite.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITowerBuffListItem : GUIView
    {
        public GameObject hasBuffShow;
        public GameObject noBuffShow;
        public UISprite bufIcon;
        public UILabel buffName;
        public UILabel bufDes;
        public UIUnifiedIcon heroHeadIcon;

        public void SetData(TowerBuffData data)
        {
            if(data == null)
            {
                LogMan.Crash("GUITowerBuffListItem.setdata called but data is null!");
                return;
            }

            // A herouuid of zero means no hero holds the buff, so only the placeholder panel shows
            // and none of the other widgets are updated.
            if(data.herouuid == 0)
            {
                SetShowState(false);

                return;
            }

            SetShowState(true);

            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(data.herouuid);
            // An unknown hero hides only the head icon; the buff name, description and icon below
            // are still filled in.
            if(hero == null)
            {
                heroHeadIcon.SetActive(false);
            }
            else
            {
                var param = new HeroIconViewData();
                param.isMain = hero.IsMainHero;
                param.heroId = hero.cfgId;
                param.upStar = hero.upStar;
                // For the main hero, hair, hair color and face come from the player's role rather
                // than from the hero record.
                if (hero.IsMainHero)
                {
                    var role = Bean<RoleMan>.Instance.GetRole();
                    param.hairColorId = role.hair_color_id;
                    param.faceId = role.face_id;
                    param.hairId = role.hair_id;
                }

                heroHeadIcon.SetActive(true);
                heroHeadIcon.Show(param);
            }

            var towerBufConf = Config.Get<ConfTowerBuff>(data.buffId);
            if(towerBufConf == null)
            {
                LogMan.Crash("GUITowerBuffListItem.setdata called but data.buffId is invalid! {0}  data.chapterid is  {1}", data.buffId, data.chapterId);
                // On a failed config lookup the method returns after the panels were already
                // switched, so the name, description and icon keep what the row showed before.
                return;
            }

            var conf = Config.Get<ConfSkill>(towerBufConf.passiveSkillId);
            if(conf == null)
            {
                LogMan.Crash("GUITowerBuffListItem.setdata called but ConfTowerBuff.passiveSkillId is invalid . buf id {0} skill id {1}.", data.buffId, towerBufConf.passiveSkillId);
                return;
            }

            buffName.SetTextEx(Locale.L(conf.name));
            bufDes.SetTextEx(Locale.L(conf.desc));

            bufIcon.SetSpriteEx(conf.icon_path);
        }

        /// <summary>
        /// The two panels are toggled as a pair so exactly one of them is active.
        /// </summary>
        void SetShowState(bool value)
        {
            hasBuffShow.SetActiveEx(value);
            noBuffShow.SetActiveEx(!value);
        }
    }
}
