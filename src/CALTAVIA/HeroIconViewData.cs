/*
 * Gathers a player's display data from the several role and player shapes used in the game: main
 * hero id, face, hair, hair color, VIP level, augite, star, player id and feature ids. Each
 * converting constructor calls the matching Update overload and then UpdatePlayerId, which fills
 * in a missing server id with the current one. The role-info overloads scan the hero list for the
 * main partner. When none is found they fall back to the hero configured for the role's career.
 * They also map a feature item id through the item-feature config. The two-argument overloads
 * first try the main hero passed in.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class HeroIconViewData
    {
        /// <summary>
        /// Every Update overload sets this to true, so it stays false only on an instance built
        /// with the empty constructor.
        /// </summary>
        public bool isMain = false;
        public int heroId = 0;
        public int faceId = 0;
        public int hairId = 0;
        public int hairColorId = 0;
        public int vipLevel = 0;
        public int augiteId = 0;
        public int upStar = 0;
        public PlayerId playerId = new PlayerId();
        /// <summary>
        /// Update overloads append to this list without clearing it, so calling Update again on the
        /// same instance keeps the earlier feature ids next to the new ones.
        /// </summary>
        public List<int> features = new List<int>();

        public HeroIconViewData() {
        }
        
        /// <summary>
        /// Each converting constructor runs Update first and UpdatePlayerId second. The order
        /// matters because Update replaces playerId, so a server id filled in earlier would be
        /// overwritten.
        /// </summary>
        public HeroIconViewData(LANRAREL.Realm.GSimpleRoleInfo value) {
            Update(value);
            UpdatePlayerId();
        }

        public HeroIconViewData(DataRemotePlayer value)
        {
            Update(value);
            UpdatePlayerId();
        }

        public HeroIconViewData(LANRAREL.Realm.GBasicRoleInfo value)
        {
            Update(value);
            UpdatePlayerId();
        }

        public HeroIconViewData(BaseChatItemData value)
        {
            Update(value);
            UpdatePlayerId();
        }

        public HeroIconViewData(LANRAREL.Realm.GRoleInfo value)
        {
            Update(value);
            UpdatePlayerId();
        }

        public HeroIconViewData(LANRAREL.Realm.GRoleInfo value, LANRAREL.Realm.GBattleHero mainHero)
        {
            Update(value, mainHero);
            UpdatePlayerId();
        }

        public HeroIconViewData(LANRAREL.Realm.GSimpleRoleInfo value, LANRAREL.Realm.GBattleHero mainHero)
        {
            Update(value, mainHero);
            UpdatePlayerId();
        }

        /// <summary>
        /// Fills in the server id only when the source left it at 0, using the server the client is
        /// currently on. For example, PlayerId(roleid, 0) ends up with the current server id, while
        /// a nonzero server id from the source is kept.
        /// </summary>
        void UpdatePlayerId()
        {
            if (playerId.serverId == 0) {
                playerId.serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
            }
        }

        public void Update(LANRAREL.Realm.GSimpleRoleInfo value) {
            // Takes the hero id, augite and star from the first hero flagged main_partner, and the
            // break stops later flagged heroes from overriding it. heroId is not reset first, so
            // on a new instance it stays 0 when no hero is flagged.
            for (int i = 0; i < value.heros.Count; ++i) {
                LANRAREL.Realm.GSimpleHero h = value.heros[i];
                if (h.main_partner) {
                    heroId = h.heroid;
                    augiteId = h.augiteId;
                    upStar = h.star;
                    break;
                }
            }

            isMain = true;
            faceId = value.face_id;
            hairId = value.hair_id;
            hairColorId = value.haircolor;
            vipLevel = value.vip;
            playerId = new PlayerId(value.roleid, value.serverId);

            // A zero heroId here means no main partner was found, so the hero id configured for
            // the role's career is used instead.
            if (heroId == 0) {
                ConfRoleCareer hci = Config.Get<ConfRoleCareer>(value.career, true);
                heroId = hci.hero_id;
            }

            // A featureId of 0 is skipped. Otherwise the id is looked up in the item-feature
            // config, and the config's featureId, not the raw id, is stored. A missing config
            // entry adds nothing.
            if (value.featureId != 0) {
                ConfItemFeature fConf = Config.Get<ConfItemFeature>(value.featureId, true);
                if (fConf != null) {
                    features.Add(fConf.featureId);
                }
            }
        }

        public void Update(LANRAREL.Realm.GBasicRoleInfo value) {
            // This shape carries the main hero id directly, so no hero list is scanned. augiteId
            // is set to 0 because none is read from this source.
            heroId = value.basicHero.main_hero_id;
            augiteId = 0;

            isMain = true;
            faceId = value.faceId;
            hairId = value.hairId;
            hairColorId = value.hairColor;
            vipLevel = value.vip;
            playerId = new PlayerId(value.uuid, value.serverId);
            upStar = value.basicHero.up_star;

            // Career fallback as in the other overloads, but here the career config result is
            // checked for null, and a missing entry leaves heroId at 0.
            if (heroId == 0) {
                ConfRoleCareer hci = Config.Get<ConfRoleCareer>(value.professionId, true);

                if (hci != null) {
                    heroId = hci.hero_id;
                }
            }

            if (value.featureId != 0) {
                ConfItemFeature fConf = Config.Get<ConfItemFeature>(value.featureId, true);

                if (fConf != null) {
                    features.Add(fConf.featureId);
                }
            }
        }

        public void Update(DataRemotePlayer value)
        {
            isMain = true;
            faceId = value.FaceId;
            heroId = value.MainHeroId;
            hairId = value.HairId;
            hairColorId = value.HairColor;
            vipLevel = value.VipLevel;
            upStar = value.UpStar;
            // The remote player already has a resolved PlayerId and list of feature ids, so both
            // are taken over directly with no config lookups.
            playerId = value.PlayerId;

            for (int i = 0; i < value.Features.Count; ++i)
            {
                features.Add(value.Features[i]);
            }
        }

        public void Update(BaseChatItemData value)
        {
            isMain = true;
            // Chat items carry the hero appearance fields under their own names along with a
            // resolved playerId. Only the feature id still goes through the item-feature config.
            heroId = value.HeroCfgId;
            faceId = value.HeroFaceId;
            hairId = value.HeroHairId;
            hairColorId = value.HeroHairColorId;
            vipLevel = value.vipLevel;
            upStar = value.HeroUpStarLevel;
            playerId = value.playerId;

            if (value.FeatureId != 0)
            {
                var fConf = Config.Get<ConfItemFeature>(value.FeatureId, true);
                if (fConf != null)
                {
                    features.Add(fConf.featureId);
                }
            }
        }

        public void Update(LANRAREL.Realm.GRoleInfo value) {
            // Same main-partner scan and career fallback as the GSimpleRoleInfo overload, but over
            // battle heroes.
            for (int i = 0; i < value.heros.Count; ++i) {
                LANRAREL.Realm.GBattleHero h = value.heros[i];
                if (h.main_partner) {
                    heroId = h.heroid;
                    upStar = h.star;
                    augiteId = h.augiteId;
                    break;
                }
            }
            isMain = true;
            faceId = value.face_id;
            hairId = value.hair_id;
            hairColorId = value.haircolor;
            vipLevel = value.vip;
            playerId = new PlayerId(value.roleid, value.serverId);

            if (heroId == 0) {
                ConfRoleCareer hci = Config.Get<ConfRoleCareer>(value.career, true);
                heroId = hci.hero_id;
            }

            if (value.featureId != 0)
            {
                ConfItemFeature fConf = Config.Get<ConfItemFeature>(value.featureId, true);
                if (fConf != null) {
                    features.Add(fConf.featureId);
                }
            }
        }

        public void Update(LANRAREL.Realm.GRoleInfo value, LANRAREL.Realm.GBattleHero mainHero) {
            // The passed main hero wins only when it is non-null, flagged main_partner and has a
            // positive heroid. For example, a mainHero with heroid 0 falls through to scanning
            // value.heros, and if that finds nothing, the career fallback below applies.
            if (mainHero != null && mainHero.main_partner && mainHero.heroid > 0)
            {
                heroId = mainHero.heroid;
                upStar = mainHero.star;
                augiteId = mainHero.augiteId;
            }
            else
            {
                for (int i = 0; i < value.heros.Count; ++i)
                {
                    LANRAREL.Realm.GBattleHero h = value.heros[i];
                    if (h.main_partner)
                    {
                        heroId = h.heroid;
                        upStar = h.star;
                        augiteId = h.augiteId;
                        break;
                    }
                }
            }
            isMain = true;
            faceId = value.face_id;
            hairId = value.hair_id;
            hairColorId = value.haircolor;
            vipLevel = value.vip;
            playerId = new PlayerId(value.roleid, value.serverId);

            if (heroId == 0)
            {
                ConfRoleCareer hci = Config.Get<ConfRoleCareer>(value.career, true);
                heroId = hci.hero_id;
            }

            if (value.featureId != 0)
            {
                ConfItemFeature fConf = Config.Get<ConfItemFeature>(value.featureId, true);
                if (fConf != null)
                {
                    features.Add(fConf.featureId);
                }
            }
        }

        public void Update(LANRAREL.Realm.GSimpleRoleInfo value, LANRAREL.Realm.GBattleHero mainHero)
        {
            // Same precedence as the GRoleInfo overload: the passed battle hero first, then the
            // first main_partner in the simple hero list, then the career config.
            if (mainHero != null && mainHero.main_partner && mainHero.heroid > 0)
            {
                heroId = mainHero.heroid;
                upStar = mainHero.star;
                augiteId = mainHero.augiteId;
            }
            else
            {
                for (int i = 0; i < value.heros.Count; ++i)
                {
                    LANRAREL.Realm.GSimpleHero h = value.heros[i];
                    if (h.main_partner)
                    {
                        heroId = h.heroid;
                        augiteId = h.augiteId;
                        upStar = h.star;
                        break;
                    }
                }
            }

            isMain = true;
            faceId = value.face_id;
            hairId = value.hair_id;
            hairColorId = value.haircolor;
            vipLevel = value.vip;
            playerId = new PlayerId(value.roleid, value.serverId);

            if (heroId == 0)
            {
                ConfRoleCareer hci = Config.Get<ConfRoleCareer>(value.career, true);
                heroId = hci.hero_id;
            }

            if (value.featureId != 0)
            {
                ConfItemFeature fConf = Config.Get<ConfItemFeature>(value.featureId, true);
                if (fConf != null)
                {
                    features.Add(fConf.featureId);
                }
            }
        }

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
