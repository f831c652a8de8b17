    /*
     * Holds hero-wide constants and turns star counts, qualities and feature types into display
     * values. The star and quality conversions all divide or multiply by stars_per_quality, which
     * keeps the three star methods consistent with each other. The sprite lookups share
     * GetSpriteNameByQuality, which indexes a quality-ordered name array with quality minus one
     * and bounds out-of-range qualities instead of failing. Feature-type icons come from the
     * hero's element record first and from this class's own paths otherwise.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroconst")]
        public class ConfHeroConst
        {

            /// <summary>
            /// The default is 4 unless the config overrides it. It is the divisor in
            /// GetHeroQualityByStar and GetHeroStarDisplayCount, so it must be non-zero.
            /// </summary>
            public int stars_per_quality = 4;
            public int hero_count_per_troop;
            public int hero_assist_count_per_troop;

            public int exp_spend_money;

            [Sprite]
            public string icon_path_type_feature_dps;

            [Sprite]
            public string icon_path_type_feature_tank;

            [Sprite]
            public string icon_path_type_feature_heals;

            [Sprite]
            public string icon_path_type_feature_magic;

            [Sprite]
            public string icon_path_skill_normal_frame;

            [Sprite]
            public string icon_path_skill_destined_frame;


            /// <summary>
            /// Each sprite array is indexed by quality minus one, so the first entry belongs to
            /// quality 1 and seven entries cover qualities 1 to 7. Higher qualities reuse the last
            /// entry.
            /// </summary>
            public string[] hero_quality_stars = new string[]
            {
                "atlas_icon_system/icon_sprite_a242",
                "atlas_icon_system/icon_sprite_a242",
                "atlas_icon_system/icon_sprite_a242",
                "atlas_icon_system/icon_sprite_a242",
                "atlas_icon_system/icon_sprite_a242",
                "atlas_icon_system/icon_sprite_a242",
                "atlas_icon_system/icon_sprite_a242",
            };

            public string[] hero_quality_frames = new string[]
            {
                "",
                "atlas_hero_manage/common_checkbox_a05_02_background",
                "atlas_hero_manage/common_checkbox_a05_03_background",
                "atlas_hero_manage/common_checkbox_a05_04_background",
                "atlas_hero_manage/common_checkbox_a05_05_background",
                "atlas_hero_manage/common_checkbox_a05_06_background",
                "atlas_hero_manage/common_checkbox_a05_07_background"
            };


            public string[] hero_bg_bias_lights = new string[]
            {
                "",
                "atlas_hero_manage/hero_bg_light_a02",
                "atlas_hero_manage/hero_bg_light_a03",
                "atlas_hero_manage/hero_bg_light_a04",
                "atlas_hero_manage/hero_bg_light_a05",
                "atlas_hero_manage/hero_bg_light_a06",
                "atlas_hero_manage/hero_bg_light_a07",
            };

            public string[] hero_icon_stars = new string[]
            {
                "",
                "atlas_icon_system/icon_sprite_a296",
                "atlas_icon_system/icon_sprite_a297",
                "atlas_icon_system/icon_sprite_a298",
                "atlas_icon_system/icon_sprite_a299",
                "atlas_icon_system/icon_sprite_a300",
                "atlas_icon_system/icon_sprite_a295",
                
            };

            /// <summary>
            /// Tries the element record for elem_id first, and a null result from Config.Get goes
            /// straight to the fallback below. A feature type not listed in either switch leaves
            /// the result as string.Empty.
            /// </summary>
            public string GetHeroFeatureTypeIcon(HeroFeatureType type, int elem_id = -1)
            {
                var heroElement = Config.Get<ConfHeroElement>(elem_id, false);

                var icon = string.Empty;;

                if (null != heroElement)
                {
                    switch (type)
                    {
                        case HeroFeatureType.HERO_FEATURE_DPS:
                            icon = heroElement.icon_path_type_feature_dps;
                            break;
                        case HeroFeatureType.HERO_FEATURE_TANK:
                            icon = heroElement.icon_path_type_feature_tank;
                            break;
                        case HeroFeatureType.HERO_FEATURE_HEALS:
                            icon = heroElement.icon_path_type_feature_heals;
                            break;
                        case HeroFeatureType.HERO_FEATURE_MAGIC:
                            icon = heroElement.icon_path_type_feature_magic;
                            break;
                    }
                }

                // Falls back to this class's own path when the element has no path or was not
                // found, so an element only needs to set the icons it overrides.
                if (string.IsNullOrEmpty(icon))
                {
                    switch (type)
                    {
                        case HeroFeatureType.HERO_FEATURE_DPS:
                            icon = icon_path_type_feature_dps;
                            break;
                        case HeroFeatureType.HERO_FEATURE_TANK:
                            icon = icon_path_type_feature_tank;
                            break;
                        case HeroFeatureType.HERO_FEATURE_HEALS:
                            icon = icon_path_type_feature_heals;
                            break;
                        case HeroFeatureType.HERO_FEATURE_MAGIC:
                            icon = icon_path_type_feature_magic;
                            break;
                    }
                }
                return icon;
            }


            /// <param name="star">from 1 to inf</param>
            /// <returns>from 1 to inf</returns>
            public int GetHeroQualityByStar(int star)
            {
                // Integer division groups stars into blocks of stars_per_quality. With 4, stars 1
                // to 4 give quality 1, and star 9 gives 8/4+1 = 3.
                return ((star - 1) / stars_per_quality) + 1;
            }
            public int GetHeroStarByQuality(int quality)
            {
                // Works as the inverse and returns the first star of a quality: quality 3 gives
                // 2*4+1 = 9. A zero or negative quality gives 0.
                return quality <= 0 ? 0 : (quality - 1) * stars_per_quality + 1;
            }
            public int GetHeroStarDisplayCount(int star)
            {
                // Gives the position within the current quality block, from 1 to
                // stars_per_quality. Star 6 gives 5%4+1 = 2 and star 8 gives 4. Star 0 gives 0,
                // because the C# remainder keeps the sign of -1.
                return (star - 1) % stars_per_quality + 1;
            }
            public string GetHeroIconStarSpriteNameByQuality(int quality)
            {
                return GetSpriteNameByQuality(quality, hero_icon_stars);
            }

            /// <summary>
            /// This overload picks the icon-star array when isHeroIcon is true and the quality-star
            /// array otherwise.
            /// </summary>
            public string GetHeroStarByQuality(int quality,bool isHeroIcon)
            {
                if (isHeroIcon)
                    return GetHeroIconStarSpriteNameByQuality(quality);
                else
                    return GetHeroStarSpriteNameByQuality(quality);
            }
            public string GetHeroStarSpriteNameByQuality(int quality)
            {
                return GetSpriteNameByQuality(quality, hero_quality_stars);
            }

            public string GetHeroFrameSpriteNameByQuality(int quality)
            {
                return GetSpriteNameByQuality(quality, hero_quality_frames);
            }

            public string GetBiasLightSpriteNameByQulaity(int quality)
            {
                return GetSpriteNameByQuality(quality, hero_bg_bias_lights);
            }

            private string GetSpriteNameByQuality(int quality, string[] names)
            {
                // An out-of-range quality only logs a warning, and the lookup below still returns
                // a name.
                if (quality < 1 || quality > names.Length)
                {
                    LogMan.Warning("quality = {0}, out of range.", quality);
                }

                // Quality is bounded to 1..names.Length before one is subtracted. With seven
                // names, quality 9 reads index 6 and quality 0 reads index 0.
                return names[FFMathf.Clamp(quality, 1, names.Length) - 1];
            }

            public ConfHeroSkillLevelUpRestriction[] skillLevelUpRestrictions;
            public int skillMaxLevel;
            public int skillSlotCount;
            public int[] heroShiftQualitys;
            public int client_warn_count;
            public int server_count;
            public int heroShiftHighQualification;

            public int skill_point_shop_id;
        }
    }
