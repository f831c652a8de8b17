/*
 * Shows hero portraits on top of the common icon, adding hair, two quality backgrounds, level
 * text, a feature badge and VIP frame and tag. SetData picks a path by data type: main heroes are
 * built from face and hair sprites looked up in ConfRoleFace and ConfRoleHair plus a hair color,
 * while other heroes use the config's MainIcon with an optional tinted hair overlay. After the
 * portrait, SetHeroConfInfo fills the quality backgrounds and the feature sprite from the hero
 * config. ConfEidolon is handed to UIIconCommon.SetData, and any other unhandled type hides the
 * icon.
 */
using UnityEngine;
using CALTAVIA.Unity;
using LitJson;
using Unique;
using Client;


namespace CALTAVIA.Game
{
    /// <summary>
    /// 武将头像类
    /// </summary>
    public class UIIconHero : UIIconCommon
    {
        public UISprite iconHair;
		public UISprite icon_bg1;
		public UISprite icon_bg2;
		public UILabel level;
		public UISprite icon_feature;
		public UITransformStatus star;
		public UISprite[] star_array;
		public UISprite vipFrame;
		public UISprite vipTag;

        protected override void SetData(object data)
        {
            if (data is DataHero)
            {
                DataHero dataHero = ((DataHero)data);

                // Player info is fetched only for a main hero; when it is absent the hero falls
                // back to the config's icon and hair.
                PlayerInfo playerInfo = dataHero.IsMainHero? PlayerInfoManager.Instance.GetPlayerInfo(dataHero.OwnerId): null;

                if (playerInfo != null)
                {
                    _SetMainHeroIcon(playerInfo);
                }
                else 
                {
                    // Hair is hidden first because _SetHeroHairIcon turns it on only when the
                    // config has a hair icon.
                    iconHair.SetActiveEx(false);
                    icon.SetActiveEx(true);
                    SetIcon(dataHero.Conf.MainIcon);
                    _SetHeroHairIcon(dataHero.Conf);
                }

                SetTitle(dataHero.NameColoredWithGrade);
                SetHeroConfInfo(dataHero.Conf);
                SetHeroLevel(dataHero.level);
                // DataHero icons clear the tip, so an earlier tip does not stay attached.
                tipCmdCreator = null;
            }
            else if (data is ConfItemHeroFragment)
            {
                iconHair.SetActiveEx(false);
                icon.SetActiveEx(true);
                ConfItemHeroFragment fragment = (ConfItemHeroFragment)data;
                ConfHero heroConf = Config.Get<ConfHero>(fragment.hero_id);
                // An unknown hero id leaves the main icon shown but unchanged; otherwise
                // icon_small and the feature badge are switched on for the fragment.
                if (heroConf != null)
                {
                    SetIcon(heroConf.MainIcon);
                    SetHeroConfInfo(heroConf);
                    SetHeroLevel(string.Empty);
                    icon_small.SetActiveEx(true);
                    SetHeroStar(heroConf);
                    SetHeroFeatureIcon(heroConf);
                    icon_feature.SetActiveEx(true);
                    _SetHeroHairIcon(heroConf);
                }
            }
            else if (data is ConfHero)
            {
                iconHair.SetActiveEx(false);
                icon.SetActiveEx(true);

                ConfHero heroConf = (ConfHero)data;
                SetIcon(heroConf.MainIcon);
                SetHeroConfInfo(heroConf);
                SetHeroLevel(string.Empty);

                _SetHeroHairIcon(heroConf);
            }
            else if (data is HeroIconViewData)
            {   
                var heroIconData = (HeroIconViewData)data;

                // The config comes from the hero id together with augiteId; a null result returns
                // before anything on the widget changes.
                var hero = HeroMan.GetConfHero(heroIconData.heroId, heroIconData.augiteId);
                if (hero == null)
                {
                    return;
                }

                if (heroIconData.isMain)
                {
                    // Main heroes are drawn from face, hair and hair color ids; this overload sets
                    // no feature sprite.
                    _SetMainHeroIcon(heroIconData.faceId, heroIconData.hairId, heroIconData.hairColorId);
                }
                else
                {
                    iconHair.SetActiveEx(false);
                    icon.SetActiveEx(true);
                    SetIcon(hero.MainIcon);
                    _SetHeroHairIcon(hero);
                }

                SetHeroConfInfo(hero);

                icon_small.SetActiveEx(false);
                SetCount(string.Empty);
            }
            else if (data is string)
            {
                LogMan.Warning("终于发现你啦！！终于发现你啦！！终于发现你啦！！");
                string iconName = (string)data;
                // The "{mainhero}" placeholder, in any letter case, draws the host player's main
                // hero instead of a named sprite.
                if (iconName.ToLower() == "{mainhero}")
                {
                    var info = (PlayerInfo)PlayerInfoManager.Instance.GetHostPlayerInfo();
                    _SetMainHeroIcon(info);
                }
                else
                {
                    iconHair.SetActiveEx(false);
                    icon.SetActiveEx(true);
                    SetIcon(iconName);
                }
                SetHeroLevel(string.Empty);
            }
            else if (data is PlayerInfo)
            {
                PlayerInfo info = (PlayerInfo)data;

                // The main-hero layers are drawn only when both icon and iconHair are assigned;
                // the level is set either way.
                if (icon != null && iconHair !=null)
                {
                    _SetMainHeroIcon(info);
                }
                tipCmdCreator = null;
                SetHeroLevel(info.Level);
            }
			else if (data is ConfEidolon)
			{
		        // Hair and feature are hidden first because the base SetData does not touch these
		        // hero-only sprites.
		        iconHair.SetActiveEx(false);
                icon_feature.SetActiveEx(false);
			    base.SetData(data);
			}
            else
            {
                icon.SetActiveEx(false);
            }
        }


        /// <summary>
        /// 设置发色Icon
        /// </summary>
        /// <param name="heroConf"></param>
        private void _SetHeroHairIcon(ConfHero heroConf)
        {
            // With no hair icon nothing is changed here, which is why callers hide iconHair
            // beforehand; the tint is applied only when GetHairColor reports a color.
            string hairIcon = heroConf.HairIcon;
            if (!string.IsNullOrEmpty(hairIcon))
            {
                iconHair.SetActiveEx(true);
                SetIcon(iconHair, hairIcon);
                FFColor color = FFColor.white;
                if (heroConf.GetHairColor(ref color))
                {
                    iconHair.SetColorEx(color);
                }
            }
        }

        /// <summary>
        /// 设置Host的主人公Icon
        /// </summary>
        private void _SetHostMainHeroIcon()
        {
            _SetMainHeroIcon((PlayerInfo)PlayerInfoManager.Instance.GetHostPlayerInfo());
        }


        /// <summary>
        /// 设置playerInfo的Icon
        /// </summary>
        /// <param name="playerInfo"></param>
        private void _SetMainHeroIcon(PlayerInfo playerInfo)
        {

            if (playerInfo == null)
                return;

            // The player's CareerId is used as a ConfHero id only to fetch the feature sprite; a
            // missing config gives an empty sprite name.
            ConfHero conf_occupation = Config.Get<ConfHero>(playerInfo.CareerId);
            var feature_icon_name = conf_occupation == null
                ? string.Empty
                : conf_occupation.feature_icon_sprite;

            _SetMainHeroIcon(playerInfo.FaceStyle, playerInfo.HairStyle, playerInfo.HairColorID,feature_icon_name);
        }

        private void _SetMainHeroIcon(int faceId, int hairId, int hairColorId)
        {
            icon.SetActiveEx(true);
            iconHair.SetActiveEx(true);

            // Unknown face or hair ids make the lookups return null sprite names.
            SetIcon(icon, _GetFaceIcon(faceId));
            SetIcon(iconHair, _GetHairIcon(hairId));
            iconHair.SetColorEx(_GetHairColor(hairId, hairColorId));
        }

        private void _SetMainHeroIcon(int faceId, int hairId, int hairColorId, string featureIconSprite)
        {
            _SetMainHeroIcon(faceId, hairId, hairColorId);
            icon_feature.SetSpriteEx(featureIconSprite);
        }
        /// <summary>
        /// 获取发型的icon的名字
        /// </summary>
        /// <param name="hairID"></param>
        /// <returns></returns>
        private string _GetHairIcon(int hairID)
        {
            ConfRoleHair confRoleHair = Config.Get<ConfRoleHair>(hairID);
            if (confRoleHair != null)
                return confRoleHair.hair_icon_only;
            return null;
        }

        /// <summary>
        /// 获取发色
        /// </summary>
        /// <param name="hairID"></param>
        /// <param name="colorID"></param>
        /// <returns></returns>
        private UnityEngine.Color _GetHairColor(int hairID, int colorID)
        {
            ConfRoleHair confRoleHair = Config.Get<ConfRoleHair>(hairID);
            // colorID must index diy_colors, e.g. with 4 colors ids 0 to 3 pick a color while -1
            // or 4 fall back to white; an unknown hair id also gives white.
            if (confRoleHair != null && colorID < confRoleHair.diy_colors.Length && colorID >= 0)
                return confRoleHair.diy_colors[colorID];
            return UnityEngine.Color.white;
        }

        /// <summary>
        /// 获取脸型
        /// </summary>
        /// <param name="faceID"></param>
        /// <returns></returns>
        private string _GetFaceIcon(int faceID)
        {
            ConfRoleFace confRoleFace = Config.Get<ConfRoleFace>(faceID);
            if (confRoleFace != null)
                return confRoleFace.face_icon_only;
            return null;
        }

        #region----- 下面是设置到自己的节点  -----
        public void SetHeroIconVisible(bool value)
        {
            icon.SetActiveEx(value);
            iconHair.SetActiveEx(value);
            icon_feature.SetActiveEx(value);
        }

        /// <summary>
        /// 设置英雄的相关配置
        /// </summary>
        /// <param name="conf"></param>
        private void SetHeroConfInfo(ConfHero conf)
        {
            SetBgSprite(conf);
            SetHeroStar(conf);
            SetHeroFeatureIcon(conf);
        }

        /// <summary>
        /// 设置武将头像背景
        /// </summary>
        /// <param name="conf"></param>
        private void SetBgSprite(ConfHero conf)
        {
            if (conf == null)
            {
                // A null config blanks both background sprites instead of keeping the previous
                // hero's.
                icon_bg1.SetSpriteEx(string.Empty);
                icon_bg2.SetSpriteEx(string.Empty);
            }
            else
            {
                icon_bg1.SetSpriteEx(conf.quality_bg_1);
                icon_bg2.SetSpriteEx(conf.quality_bg_2);
            }
        }

        /// <summary>
        /// 设置武将头像特性
        /// </summary>
        /// <param name="conf"></param>
        private void SetHeroFeatureIcon(ConfHero conf)
        {
            if(conf == null)
				icon_feature.SetSpriteEx(string.Empty);
            else
				icon_feature.SetSpriteEx(conf.feature_icon_sprite);
        }

        private void SetHeroStar(ConfHero conf)
        {
        }

        public void SetVisible(bool value)
        {
            this.CacheGameObject.SetActiveEx(value);
        }

        /// <summary>
        /// 设置英雄等级
        /// </summary>
        /// <param name="lv"></param>
        public void SetHeroLevel(int lv)
        {
			// The number is formatted through StringConstants.LevelTemplate; the string overload
			// below passes text through unchanged, which callers use with an empty string to blank
			// the level.
			level.SetTextEx(string.Format(StringConstants.LevelTemplate, lv));
        }

        public void SetHeroLevel(string lv)
        {
			level.SetTextEx(lv);
		}


        public void SetVipLevel(int level)
        {
            // Frame and tag names come from VIPMan separately, and each sprite is hidden when its
            // name is empty, so one can show without the other.
            string framePath = Bean<VIPMan>.Instance.GetVipIconFrameSpriteName(level);
            string tag_sprite_name = Bean<VIPMan>.Instance.GetVipTagSpriteName(level);
            if (string.IsNullOrEmpty(framePath))
            {
                vipFrame.SetActiveEx(false);
            }
            else
            {
                vipFrame.SetActiveEx(true);
                vipFrame.SetSpriteEx(framePath);
            }
            if (string.IsNullOrEmpty(tag_sprite_name))
            {
                vipTag.SetActiveEx(false);
            }
            else
            {
                vipTag.SetActiveEx(true);
                vipTag.SetSpriteEx(tag_sprite_name);
            }
        }


        /// <summary>
        /// Public wrapper so outside code can set the count through the protected SetCount.
        /// </summary>
        public void SetCountPublic(int count)
        {
            SetCount(count);
        }


        #endregion
    }
}
