/*
 * Holds the top arena 3D scene shown behind a window. LoadScene creates a static Instance once and
 * UnloadScene tears it down. The static setters place chairs and seated hero models at the
 * playerPoses transforms. Each slot index owns at most one DemoHero in heroList and one chair in
 * chairViews, and setting a slot destroys whatever was there first. Start points the shared
 * SmartCamera at cameraPosition. The setters dereference Instance, so LoadScene must have run
 * before they are called.
 */
using System.Collections.Generic;
using Unique.Cameras;
using UnityEngine;
using Client;
using Client.Character;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using LANRAREL.Realm;
using Unique;

namespace CALTAVIA.Game
{
	public class UITopArenaSceneModel : MonoBehaviour
    {
        /// <summary>
        /// Six slots each. Indexes passed to the setters are used against both of these arrays and
        /// against playerPoses.
        /// </summary>
        readonly DemoHero[] heroList = new DemoHero[6];
        readonly CharacterView[] chairViews = new CharacterView[6];

        public Transform cameraPosition;
        public Transform[] playerPoses;

        public static UITopArenaSceneModel Instance;
        public static GameObject modelGameObject;

        /// <summary>
        /// Passes the caller's operation list to the bundle preload for the TopArena situation,
        /// ahead of LoadScene.
        /// </summary>
        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.TopArena, operations);
        }


        public static void LoadScene(GUIWindow window)
        {
            // A second call while a scene exists is ignored, so the window keeps using the one
            // model.
            if (Instance != null) return;
            Singleton<UIAppendedModelMan>.Instance.Instantiate<UITopArenaSceneModel>(window.GetNode(), UISceneModelSituation.TopArena, out modelGameObject, out Instance);
        }

        public static void UnloadScene()
        {
            if (Instance == null) return;
            // Every hero and chair view is freed before the statics are cleared, so a later
            // LoadScene starts from empty slots.
            Instance.Destroy();
            Instance = null;
            modelGameObject = null;
        }

        private void Destroy()
        {
            for (int i = 0; i < heroList.Length; i++)
            {
                if (heroList[i] != null)
                {
                    heroList[i].Destroy();
                    heroList[i] = null;
                }

            }

            for (int i = 0; i < chairViews.Length; i++)
            {
                if (chairViews[i] != null)
                {
                    chairViews[i].Destroy();
                    chairViews[i] = null;
                }
            }
        }
       
        void Start()
        {
            InitCamera();
        }

        private void InitCamera()
        {
            // The camera is held still, then placed at the marker's world position and rotation
            // before being made visible.
            SmartCamera.Instance.Stay();

            SmartCamera.Instance.SetPosition(cameraPosition.transform.position);
            SmartCamera.Instance.SetRotation(cameraPosition.transform.rotation, Space.World);

            SmartCamera.Instance.Visible = true;
        }
        public static void SetOnlyOnePlayer(GSimpleRoleInfo player, GSimpleHero mainHero)
        {
            // Uses the last pose; for example, with six poses the player goes to slot 5.
            SetPlayer(player, mainHero, Instance.playerPoses.Length - 1);
        }

        public static void SetPlayer(GSimpleRoleInfo player, GSimpleHero mainHero, int index)
        {
            // The chair is placed before the hero, and both are set on the same pose transform.
            SetChair(index);
            SetPlayerData(player, mainHero, index);
        }

        public static void SetPlayer(DataHero hero, int index)
        {
            if (Instance.heroList[index] != null)
            {
                Instance.heroList[index].Destroy();
                Instance.heroList[index] = null;
            }

            // The main hero is built from the local role's player info; any other hero is built
            // from its config alone.
            DemoHero heroView = hero.IsMainHero ? new DemoHero(PlayerInfoManager.Instance.GetPlayerInfo(new PlayerId(Bean<RoleMan>.Instance.RoleId)), LayerConstants.UIModelLayer, true, false, true) : new DemoHero(hero.Conf, LayerConstants.UIModelLayer, true, false, true);
            Instance.heroList[index] = heroView;


            Transform tr = Instance.playerPoses[index];
            heroView.SetParent(tr);

            heroView.Position = tr.transform.position;
            heroView.Rotation = tr.transform.rotation;
        }

        private static void SetChair(int index)
        {
            if (Instance.chairViews[index] != null)
            {
                Instance.chairViews[index].Destroy();
                Instance.chairViews[index] = null;
            }
            // Chair models come from the prefab pool, and all of them share one model path from
            // the top arena config.
            var view = new CharacterView(Unique.ResourceGameObjectTag.UI, "chair") { UsePrefabPool = true };
            var info = new ModelInfo { Model = Config.toparenaconst.chairModelPath, Scale = 1f };
            view.LoadModel(info);

            Transform tr = Instance.playerPoses[index];

			// Parenting with worldPositionStays set to false, then copying the pose's world
			// position and rotation, puts the chair on the marker.
			view.Root.transform.SetParent(tr, false);
			view.transform.position = tr.transform.position;
			view.transform.rotation = tr.transform.rotation;
            Instance.chairViews[index] = view;
        }

	    private static void SetPlayerData(GSimpleRoleInfo simplePlayer, GSimpleHero hero, int index)
        {
            // Works on a copy, so appending the hero below leaves the caller's hero list
            // unchanged.
            var roleInfo = CloneGSimpleRoleInfo(simplePlayer);
            bool hasMain = false;
            for (int i = 0; i < roleInfo.heros.Count; i++)
            {
                if (roleInfo.heros[i].main_partner)
                {
                    hasMain = true;
                }
            }

            // If no hero in the list is flagged main_partner, the passed hero is appended.
            if (!hasMain)
            {
                roleInfo.heros.Add(hero);
            }
                

            var playerInfo = new PlayerInfo(roleInfo);

            if (index > Instance.heroList.Length || index > Instance.playerPoses.Length) return;

            DemoHero player = Instance.heroList[index];
            // If the same role already sits at this slot, the existing model is kept rather than
            // rebuilt.
            if (player != null && playerInfo != null && player.GetPlayerInfo().RoleID == playerInfo.RoleID)
            {
                return;
            }

            if (Instance.heroList[index] != null)
            {
                Instance.heroList[index].Destroy();
                Instance.heroList[index] = null;
            }

            if (playerInfo == null) return;


            DemoHero heroView = new DemoHero(playerInfo, LayerConstants.UIModelLayer, true, false, true);
            Instance.heroList[index] = heroView;
            // Weapons are hidden for the seated pose.
            heroView.View.WeaponVisible = false;

            Transform tr = Instance.playerPoses[index];
            heroView.SetParent(tr);
            heroView.Position = tr.transform.position;
            heroView.Rotation = tr.transform.rotation;

            ConfHero heroconf = Config.Get<ConfHero>(playerInfo.HeroId);
            string action;
            // A featureId of 0 or a fashion hero config uses the player's own hero sit pose; every
            // other case takes the pose from hero config id 2.
            if (simplePlayer.featureId == 0 || heroconf != null && heroconf.IsFashion) 
            {
                action = Config.Get<ConfHero>(playerInfo.HeroId).top_arena_sit_Pose; 
            }
            else
            {
                action = Config.Get<ConfHero>(2).top_arena_sit_Pose; 
            }
            
            heroView.PlayAction(action);
        }

        private static GSimpleRoleInfo CloneGSimpleRoleInfo(GSimpleRoleInfo sourceRoleInfo)
        {
            GSimpleRoleInfo roleInfo = new GSimpleRoleInfo();

            roleInfo.roletype = sourceRoleInfo.roletype;
            roleInfo.roleid = sourceRoleInfo.roleid;
            roleInfo.rolename = sourceRoleInfo.rolename;
            roleInfo.localename = sourceRoleInfo.localename;
            roleInfo.level = sourceRoleInfo.level;
            roleInfo.fightpower = sourceRoleInfo.fightpower;
            roleInfo.career = sourceRoleInfo.career;

            roleInfo.hair_id = sourceRoleInfo.hair_id;
            roleInfo.haircolor = sourceRoleInfo.haircolor;
            roleInfo.face_id = sourceRoleInfo.face_id;

            roleInfo.last_login_time = sourceRoleInfo.last_login_time;
            roleInfo.last_logout_time = sourceRoleInfo.last_logout_time;

            // A new list holding the same hero entries: appending to it does not touch the source
            // list, but the entries themselves are shared.
            roleInfo.heros = new System.Collections.Generic.List<GSimpleHero>();
            for (int i = 0; i < sourceRoleInfo.heros.Count; i++)
            {
                roleInfo.heros.Add(sourceRoleInfo.heros[i]);
            }

            roleInfo.factionId = sourceRoleInfo.factionId;
            roleInfo.factionName = sourceRoleInfo.factionName;
            roleInfo.vip = sourceRoleInfo.vip;

            roleInfo.eidolon_id = sourceRoleInfo.eidolon_id;
            roleInfo.eidolon_star = sourceRoleInfo.eidolon_star;

            roleInfo.titleId = sourceRoleInfo.titleId;
            roleInfo.voiceId = sourceRoleInfo.voiceId;
            roleInfo.featureId = sourceRoleInfo.featureId;

            return roleInfo;
        }
    }
}
