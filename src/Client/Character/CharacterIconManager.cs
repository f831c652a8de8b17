/*
 * Assembles 2D portrait data (main, face and hair icon paths plus a hair tint colour) for heroes,
 * NPCs and players from config, then applies skin features on top. A non-fashion main hero with
 * player info takes face and hair from the player's chosen face, hair and colour ids. Fashion
 * heroes and other characters take their icons from their character view. Each feature id is
 * resolved to feature bags, filtered by fashion coverage and target id, and each matching bag may
 * swap the whole view and then replace single icons from model config.
 */
using CALTAVIA;
namespace Client.Character
{
    public class CharacterIconManager : Singleton<CharacterIconManager>
    {
        #region  icon
        public DataCharacterIcon SetIcon(int viewId)
        {
            return SetIcon(Config.Get<ConfCharacterView>(viewId));
        }
        public DataCharacterIcon SetIcon(Metadata.NPCPresentTemplate npc)
        {
            return SetIcon(npc.CharacterView);
        }
        public DataCharacterIcon SetIcon(ConfHero present)
        {
            return SetIcon(present.CharacterView);
        }
        public DataCharacterIcon EmptyIcon()
        {
            return new DataCharacterIcon();
        }
        public DataCharacterIcon SetIcon(ConfCharacterView view)
        {
            DataCharacterIcon icon = new DataCharacterIcon();
            icon.main = view.MainIcon;
            icon.face = view.FaceIcon;
            icon.hair = view.HairIcon;
            view.GetHairColor(ref icon.hairColor);
            return icon;
        }
        public DataCharacterIcon SetIcon(int careerId, int faceId, int hairId, int hairColorId)
        {
            DataCharacterIcon icon = new DataCharacterIcon();
            var face = Config.Get<ConfRoleFace>(faceId);
            var hair = Config.Get<ConfRoleHair>(hairId);
            var career = Config.Get<ConfRoleCareer>(careerId);
            icon.face = face.face_icon_only;
            icon.hair = hair.hair_icon_only;
            // Out-of-range colour ids fall back to white: with three diy colours, id 2 picks the
            // third and id 3 or -1 gives white. This overload leaves the main icon unset.
            icon.hairColor = (0 <= hairColorId && hairColorId < hair.diy_colors.Length) ? hair.diy_colors[hairColorId] : FFColor.white;
            return icon;
        }
        public DataCharacterIcon SetIcon(PlayerInfo info, DataHero data)
        {
            DataCharacterIcon icon = null;
            //  主角
            if (data.IsMainHero)
            {
                // A fashion outfit or missing player info forces the view-based icon; only a
                // non-fashion main hero with info uses the player's face, hair and colour choices.
                if (data.Conf.IsFashion || info == null)
                {
                    icon = SetIcon(data.Conf);
                }
                else
                {
                    icon = SetIcon(info.CareerId, info.FaceStyle, info.HairStyle, info.HairColorID);
                }
            }
            else
            {
                icon = SetIcon(data.Conf);
            }
            var list = data.Features;
            // Player-owned features are added only for the main hero when player info exists;
            // other heroes use just their own feature list.
            if (data.IsMainHero && info != null)
            {
                for (int i = 0; i < info.features.Count; ++i)
                {
                    list.Add(info.features[i]);
                }
            }

            for (int i = 0; i < list.Count; ++i)
            {
                // Feature bags are matched on the career id for a main hero with player info,
                // otherwise on the hero config id.
                PutOnSkin(icon, data.Conf.IsFashion, list[i], data.IsMainHero && info != null ? info.CareerId : data.Conf.id);
            }
            return icon;
        }
        public DataCharacterIcon SetIcon(DataHero data)
        {
            PlayerInfo info = null;
            // With no host player the info stays null, and the DataHero path falls back to config
            // icons and the hero's own features.
            if (PlayerManager.Instance.GetHostPlayer() != null)
            {
                info = PlayerManager.Instance.GetHostPlayer().info;
            }
            return SetIcon(info, data);
        }
        public DataCharacterIcon SetIcon(PlayerInfo info)
        {
            DataCharacterIcon icon = null;
            ConfHero hero = Config.Get<ConfHero>(info.HeroId);
            if (hero.IsFashion)
            {
                icon = SetIcon(hero);
            }
            else
            {
                icon = SetIcon(info.CareerId, info.FaceStyle, info.HairStyle, info.HairColorID);
            }
            for (int i = 0; i < info.features.Count; ++i)
            {
                PutOnSkin(icon, hero.IsFashion, info.features[i], info.CareerId);
            }
            return icon;
        }

        /// <summary>
        /// Feature id 0 means no feature. When the character wears fashion, a feature applies only
        /// if it is marked cover_fashion; without fashion, every feature applies. Within a feature,
        /// only bags whose targetId equals the given id are used, in array order.
        /// </summary>
        public void PutOnSkin(DataCharacterIcon skin, bool hasFashion, int featureId, int targetId)
        {
            if (featureId == 0) return;

            var feature = Config.Get<ConfFeature>(featureId);
            if (feature != null && feature.features != null && !(hasFashion && !feature.cover_fashion))
            {
                for (int i = 0; i < feature.features.Length; ++i)
                {
                    var bag = feature.features[i];
                    if (targetId == bag.targetId)
                    {
                        PutOnSkin(skin, bag);
                    }
                }
            }
        }

        public void PutOnSkin(DataCharacterIcon icon, FeatureBag feature)
        {
            if (icon == null)
                return;
            if (feature.viewId != 0)
            {
                var view = Config.Get<ConfCharacterView>(feature.viewId);
                // Reset to white before reading the view, so white remains if GetHairColor leaves
                // the ref colour untouched, instead of the previous colour.
                icon.hairColor = FFColor.white;
                icon.main = view.MainIcon;
                icon.face = view.FaceIcon;
                icon.hair = view.HairIcon;
                view.GetHairColor(ref icon.hairColor);
            }
            // Applied after any view swap, so single models override the new view's icons; a null
            // icon_path keeps the current path, and model types other than body, face and hair are
            // ignored.
            if (feature.modelIds != null)
            {
                for (int i = 0; i < feature.modelIds.Length; ++i)
                {
                    var id = feature.modelIds[i];
                    var model = Config.Get<ConfModel>(id);
                    if (model.type == ModelType.MAIN_BODY)
                    {
                        icon.main = model.icon_path ?? icon.main;
                    }
                    else if (model.type == ModelType.FACE)
                    {
                        icon.face = model.icon_path ?? icon.face;
                    }
                    else if (model.type == ModelType.HAIR)
                    {
                        icon.hair = model.icon_path ?? icon.hair;
                        if (model.materialID != 0)
                        {
                            var material = Config.Get<Metadata.MaterialTemplate>(model.materialID);
                            // The hair tint comes from the material's _TintColor property; if it
                            // is listed more than once, the last entry wins.
                            if (material.preportys != null)
                            {
                                for (int j = 0; j < material.preportys.Length; ++j)
                                {
                                    if (material.preportys[j].key == "_TintColor")
                                    {
                                        icon.hairColor = material.preportys[j].color;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
        #endregion

    }

}
