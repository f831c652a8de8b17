/*
 * Builds 3D model descriptions (main model, typed child parts, physics size, LOD, title height and
 * hit offsets) for vehicles, NPCs, heroes and player-customised characters, and applies skin
 * features to an existing description. A Begin overload stores UI, quality, physics size, LOD and
 * animation context in the shared singleton, the SetModel overloads read it, and End resets it, so
 * builds are bracketed by Begin and End. Child parts sit in an array indexed by ModelType, so each
 * later write for a type replaces the earlier one.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Unique;
using UnityEngine;

namespace Client.Character
{
    public class CharacterModelManager : Singleton<CharacterModelManager>
    {
        /// <summary>
        /// Context set by Begin; _physicsHeight and _physicsRadiu are read only by SetModel(int).
        /// </summary>
        bool _ui;
        PrefabQuality _quality;
        float _physicsHeight;
        float _physicsRadiu;
        bool _useLod;
        bool _anim;

        public void Begin(bool inUI, PrefabQuality quility, float height, float radiu, bool useLod)
        {
            _ui = inUI;
            _quality = quility;
            _physicsHeight = height;
            _physicsRadiu = radiu;
            _useLod = useLod;
        }
        /// <summary>
        /// Used for animation contexts: forces non-UI mode and leaves the stored physics height and
        /// radius as they were.
        /// </summary>
        public void Begin(bool inAnim, PrefabQuality quility, bool useLod)
        {
            _anim = inAnim;
            _ui = false;
            _quality = quility;
            _useLod = useLod;
        }
        /// <summary>
        /// 需要手动调用
        /// 因为unity  className.Instance 默认不调用构造函数 
        /// 所以第一次的static初始值作为_ui之类的变量内容使用是不安全的
        /// </summary>
        public void End()
        {
            _ui = false;
            _quality = CALTAVIA.PrefabQuality.High;
            _physicsHeight = 0;
            _physicsRadiu = 0;
            _useLod = false;
        }
        public DataCharacterModel SetModel(string bundle, float scale)
        {
            var model = new DataCharacterModel();
            var info = ModelInfo.Create();
            info.Model = bundle;
            info.Scale = scale;
            model.main = info;
            // LOD is enabled only outside UI and only when Begin asked for it; every overload
            // applies this same rule.
            model.useLod = !_ui && _useLod;
            return model;
        }
        public DataCharacterModel SetModel(Metadata.VehicleTemplate v)
        {
            var model = new DataCharacterModel();
            var info = ModelInfo.Create();
            info.Model = v.assetsBundlePath;
            info.Scale = 1;
            model.main = info;
            model.useLod = !_ui && _useLod;
            return model;
        }
        public DataCharacterModel SetModel(int viewId)
        {
            // The physics size comes from the Begin call rather than from config, since a bare
            // view id carries none.
            return SetModel(Config.Get<ConfCharacterView>(viewId), _physicsHeight, _physicsRadiu);
        }
        public DataCharacterModel SetModel(Metadata.NPCPresentTemplate npc)
        {
            var model = SetModel(npc.CharacterView, npc.physicsHeight, npc.physicsRadius);
            model.visualRadius = npc.visualRadius;
            model.hitRadius = npc.hitBoxRadius;

            model.hh_centerOffset = npc.hh_center_offset;
            model.hh_headOffset = npc.hh_head_offset;
            model.hh_hitOffset = npc.hh_hit_offset;

            model.useLod = !_ui && _useLod;
            model.titleHeight = npc.titleHeight;
            return model;
        }
        public DataCharacterModel SetModel(ConfHero hero)
        {

            // In PVP stages the hero's PVP height, radius and hit-box radius replace the normal
            // ones; the visual radius and hit offsets have no PVP variant.
            bool pvp = StageManager.Instance.IsPVP();
            var model = SetModel(hero.CharacterView,
            pvp ? hero.physicsHeight_pvp : hero.physicsHeight,
            pvp ? hero.physicsRadius_pvp : hero.physicsRadius);
            model.visualRadius = hero.visualRadius;

            model.hitRadius = pvp ? hero.hitBoxRadius_pvp : hero.hitBoxRadius;

            model.hh_centerOffset = hero.hh_center_offset;
            model.hh_headOffset = hero.hh_head_offset;
            model.hh_hitOffset = hero.hh_hit_offset;

            model.useLod = !_ui && _useLod;
            model.titleHeight = hero.titleHeight;
            return model;
        }
        public DataCharacterModel SetModel(ConfCharacterView view, float physicsHeight, float physicsRadius)
        {
            // A null view is passed on as id 0 and keeps the default title height.
            int viewId = view != null ? view.id : 0;

            var model = new DataCharacterModel();
            model.main = ModelInfo.GetMainModelInfo(viewId, true, _ui, _quality);
            var list = ModelInfo.GetChildModelInfo(viewId, true, _ui, _quality);
            for (int i = 0; i < list.Count; ++i)
            {
                // Child models overwrite parts by type, so two children of one type leave only the
                // later one.
                model.parts[(int)list[i].Type] = list[i];
            }
            model.physicsHeight = physicsHeight;
            model.physicsRadius = physicsRadius;
            model.useLod = !_ui && _useLod;
            if (view != null)
                model.titleHeight = view.titleHeight;

            return model;
        }
        public DataCharacterModel SetModel(
            int careerId,
            int voiceId,
            int faceId,
            int hairId,
            int hairColorId,
            int skinColorId)
        {
            var model = new DataCharacterModel();
            var face = Config.Get<ConfRoleFace>(faceId);
            var hair = Config.Get<ConfRoleHair>(hairId);
            var career = Config.Get<ConfRoleCareer>(careerId);
            // The main body is the career's cloth at scale 1; the face and hair parts come from
            // the chosen face, hair and colour ids.
            model.main = ModelInfo.Create(career.cloth, 1, _quality);
            model.parts[(int)ModelType.FACE] = ModelInfo.CreateFaceModelInfo(faceId, false, _quality);
            model.parts[(int)ModelType.HAIR] = ModelInfo.CreateHairModelInfo(hairId, hairColorId, _quality);


            int heroId = career.hero_id;
            var hero = Config.Get<ConfHero>(heroId);
            // Child models of the career's hero are written after face and hair, so any FACE or
            // HAIR child in that list replaces the customised one.
            var list = ModelInfo.GetChildModelInfo(hero.ViewID, true, _ui, _quality);

            for (int i = 0; i < list.Count; ++i)
            {
                model.parts[(int)list[i].Type] = list[i];
            }
            model.physicsHeight = hero.physicsHeight;
            model.physicsRadius = hero.physicsRadius;
            model.useLod = !_ui && _useLod;
            model.titleHeight = hero.titleHeight;

            // Clothing, head and hair are marked for combining only outside UI, outside animation
            // contexts and outside battle stages.
            if (!_ui && !_anim && !StageManager.Instance.IsBattleStage())
            {
                model.combineType = CombineType.C_Player_Clothing_Head_Hair;
            }

            return model;
        }

        public void PutOnSkin(DataCharacterModel model, FeatureBag feature)
        {
            if (model == null)
                return;
            //  切换viewID
            if (feature.viewId != 0)
            {
                // A non-zero viewId replaces the main model and every part type the new view
                // lists; part types it does not list keep their previous models.
                var view = Config.Get<ConfCharacterView>(feature.viewId);
                model.main = ModelInfo.GetMainModelInfo(view.id, true, _ui, _quality);
                var list = ModelInfo.GetChildModelInfo(view.id, true, _ui, _quality);
                for (int i = 0; i < list.Count; ++i)
                {
                    model.parts[(int)list[i].Type] = list[i];
                }
            }
            if (feature.modelIds != null)
            {
                // Feature models are applied after the view swap, each replacing the part of its
                // own type.
                for (int i = 0; i < feature.modelIds.Length; ++i)
                {
                    int modelId = feature.modelIds[i];
                    var data = Config.Get<ConfModel>(modelId);
                    var info = ModelInfo.Create(data, true, _ui, _quality);
                    model.parts[(int)info.Type] = info;
                }
            }

        }

    }


}
