/*
 * Hosts the 3D backdrop behind a UI window: a sub-camera pose that the shared SmartCamera copies,
 * and slot transforms where DemoHero models are placed and kept in roleMap by slot index. Callers
 * use the static API in order: PreloadBeforeShow stores the scale and situation and queues bundle
 * loads, LoadScene instantiates the scene under the window and runs Init, SetPlayer overloads fill
 * slots, and UnloadScene tears everything down. Update ticks every placed hero each frame. The
 * HeroFashion situation also swaps bloom and colour-correction settings on load and restores them
 * on unload.
 */
using System.Collections.Generic;
using Client;
using Client.Character;
using CALTAVIA.Unity;
using Metadata;
using Unique;
using Unique.Cameras;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 包含主场景和子场景
    /// </summary>
    public class UIBackgroundScene : MonoBehaviour
    {
        #region Inspector
        /// <summary>
        /// Only its transform and field of view are read, in Init, to position the shared
        /// SmartCamera.
        /// </summary>
        public Camera subCamera;

        /// <summary>
        /// 在备战界面时的主角的位置
        /// </summary>
        public Transform[] playersTrans;
        #endregion

        /// <summary>
        /// Maps slot index to the hero shown there; null until Init, which is why Update and
        /// Destroy check it.
        /// </summary>
        private Dictionary<int, DemoHero> roleMap = null;
        /// <summary>
        /// Set by Init and cleared by Destroy; every SetPlayer overload and SetBlackPlayer do
        /// nothing while it is false.
        /// </summary>
        protected bool isWorking = false;

        /// <summary>
        /// Filled by LoadScene through an out parameter and cleared by Destroy; the static drag
        /// handler finds heroes through it.
        /// </summary>
        public static UIBackgroundScene Instance;
		
		#region 延长SceneResource的生命周期
		private static UISceneModelSituation situation;
		private static GameObject modelGameObject;
		#endregion

        protected virtual void Update()
        {
            if (roleMap != null)
            {
                foreach (var pair in roleMap)
                {
                    pair.Value.Tick(Time.deltaTime);
                }
            }
        }

		/// <summary>
		/// Read by LoadScene to scale the scene uniformly; the default of 1 leaves it unchanged.
		/// </summary>
		private static float sceneScale = 1f;
		public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations, UISceneModelSituation modelSituation, float scale = 1f)
		{
			// The situation is kept because LoadScene and UnloadScene both read it later, to pick
			// the model and to decide whether camera settings were changed.
			sceneScale = scale;
			situation = modelSituation;
			Singleton<UIAppendedModelMan>.Instance.PreloadBundles(situation, operations);
		}
		
		public static void LoadScene(GUIWindow window)
		{
			LogMan.Log("UIBackgroundScene__LoadScene");
			// Uses the situation saved by PreloadBeforeShow, so this must follow that call.
			Singleton<UIAppendedModelMan>.Instance.Instantiate<UIBackgroundScene>(window.GetNode(), situation, out modelGameObject, out Instance);
            if (Instance != null )
            {
                Instance.transform.position = Vector3.zero;
				Instance.transform.localScale = new Vector3(sceneScale,sceneScale,sceneScale);
				Instance.Init();
            }
            // The current bloom and colour correction are pushed first so UnloadScene can pop them
            // back.
            if(situation == UISceneModelSituation.HeroFashion){
                SmartCamera.Instance.PushBloomData();
                SmartCamera.Instance.SetBloom(UIBackgroundScene.BloomData_);
                SmartCamera.Instance.PushColorCorrectionOverlay();
                SmartCamera.Instance.SetColorCorrectionOverlay(UIBackgroundScene.ColorCorrection_);
            }
        }

        private static List<Material> Materials_ = new List<Material>();
        private static readonly Color ColorCorrection_ = new Color32(100,100,100,162);
        private static readonly BloomMetadata BloomData_ = new BloomMetadata(){
            enable = true,
            threshold = 0.411f,
            lowAngle = 2.0f,
            highAngle = 34.2f,
        };

		public static void UnloadScene()
		{
            if(Instance != null)
            {
                Instance.Destroy();
            }
            // Mirrors LoadScene: pops what it pushed, then also disables both effects.
            if(situation == UISceneModelSituation.HeroFashion){
                SmartCamera.Instance.PopBloomData();
                SmartCamera.Instance.EnableBloom(false);
                SmartCamera.Instance.PopColorCorrectionOverlay();
                SmartCamera.Instance.EnableColorCorrection(false);
            }
		}
        
        public static void AddDragEvent(Collider c, int role_index)
        {
            // Dragging the collider rotates the hero in slot role_index by the negated horizontal
            // drag delta; with no scene or an empty slot the drag is ignored.
            UIEventUtils.OnDrag(c, (vec) => {
                if(Instance == null) return;
                DemoHero d = null;
                if(!(Instance.roleMap).TryGetValue(role_index, out d)) return;
                d.Rotate(- vec.x);
            });
        }
        
        public static void DelDragEvent(Collider c)
        {
            UIEventUtils.ResetOnDrag(c);
        }

        public void Init()
        {
            isWorking = true;
            // Copies subCamera's world position, rotation and adjusted field of view onto
            // SmartCamera, then starts an empty slot map.
            Transform t = subCamera.transform;
            SmartCamera.Instance.SetPosition(t.position);
            SmartCamera.Instance.SetRotation(t.rotation, Space.World);
            SmartCamera.Instance.SetFOV(UISceneModelTool.AdjustFieldOfView(subCamera.fieldOfView), 0f);
            roleMap = new Dictionary<int, DemoHero>();

            UIBackgroundSceneTool.SetScenePosData(playersTrans);
        }
        
        private void DestroyDemoHeroIfExist(int index)
        {
            if(roleMap.ContainsKey(index))
            {
                DestroyDemoHero(roleMap[index]);
                roleMap.Remove(index);
            }
        }
        
        private void AfterDemoHeroCreated(int index, DemoHero demoHero, CharacterActionType action)
        {
            if(demoHero == null) return;
            
            // Death is started at time offset 100 rather than from the beginning.
            if (action == CharacterActionType.ACTION_DEAD)
            {
                demoHero.PlayActionWithStartTime(action, 100);
            }
            else
            {
                demoHero.PlayAction(action);
            }
            // Indexes past the end are clamped to the last slot: with 3 slots, index 5 becomes 2.
            if (!(index < playersTrans.Length))
			{
                index = playersTrans.Length - 1;
			}
            // With no slots the clamp gives -1, and any negative index fails this test, so the
            // hero is neither parented nor stored.
            if (index > -1)
            {
                demoHero.SetParent(playersTrans[index]);
                // Because an out-of-range index is remapped, the slot may already hold another
                // hero; that hero is destroyed before being overwritten here.
                if (roleMap.ContainsKey(index))
                {
                    if (roleMap[index] != demoHero) DestroyDemoHero(roleMap[index]);
                    roleMap[index] = demoHero;
                }
                else
                    roleMap.Add(index, demoHero);
            }
        }

        public void SetPlayer(int index, ConfHero confHero, CharacterActionType action = CharacterActionType.ACTION_SELECTION)
        {
            if (!isWorking)
                return;
            // Each overload clears the slot first, so a null source leaves it empty.
            DestroyDemoHeroIfExist(index);
            if (confHero != null)
            {
                DemoHero demoHero = new DemoHero(confHero, LayerConstants.HeroLayer, false, false, true);
                AfterDemoHeroCreated(index, demoHero, action);
            }
        }

        /// <summary>
        /// Takes an existing DemoHero; a null one just clears the slot.
        /// </summary>
        public void SetPlayer(int index, DemoHero demoHero, CharacterActionType action = CharacterActionType.ACTION_SELECTION)
        {
            if (!isWorking)
                return;
            DestroyDemoHeroIfExist(index);
            AfterDemoHeroCreated(index, demoHero, action);
        }

        public void SetPlayer(int index, PlayerInfo playerInfo, CharacterActionType action = CharacterActionType.ACTION_SELECTION)
        {
            if (!isWorking)
                return;
            DestroyDemoHeroIfExist(index);
            if (playerInfo != null)
            {
                DemoHero demoHero = new DemoHero(playerInfo, LayerConstants.HeroLayer, true, false, true);
                AfterDemoHeroCreated(index, demoHero, action);
            }
        }
        
        /// <summary>
        /// 英雄的外装的显示数据从主角身上获取
        /// </summary>
        public void SetPlayer(int index, DataHero dataHero, CharacterActionType action = CharacterActionType.ACTION_SELECTION)
        {
            if (!isWorking)
                return;
            DestroyDemoHeroIfExist(index);
            if (dataHero != null)
            {
                DemoHero demoHero = new DemoHero(dataHero, LayerConstants.HeroLayer, true, false, true);
                AfterDemoHeroCreated(index, demoHero, action);
            }
        }
        
        /// <summary>
        /// 战斗力等数据从playerInfo中获取，英雄的外装的显示数据从dataHero中获取
        /// </summary>
        public void SetPlayer(int index, PlayerInfo playerInfo, DataHero dataHero, CharacterActionType action = CharacterActionType.ACTION_SELECTION)
        {
            if (!isWorking)
                return;
            DestroyDemoHeroIfExist(index);
            // A null playerInfo only clears the slot; a null dataHero falls back to building the
            // hero from playerInfo alone.
            if (playerInfo != null)
            {
                if(dataHero != null)
                {
                    DemoHero demoHero = new DemoHero(playerInfo, dataHero, LayerConstants.HeroLayer, true, false, true);
                    AfterDemoHeroCreated(index, demoHero, action);
                }
                else
                {
                    DemoHero demoHero = new DemoHero(playerInfo, LayerConstants.HeroLayer, true, false, true);
                    AfterDemoHeroCreated(index, demoHero, action);
                }
            }
        }

        public void SetBlackPlayer(int index)
        {
            if (!isWorking)
                return;
            if (roleMap.ContainsKey(index))
            {
                DestroyDemoHero(roleMap[index]);
                roleMap.Remove(index);
            }
            // Builds a PlayerInfo from the current role's career, face, hair and hair colour plus
            // the main hero's config id, then shows it as a silhouette.
            DataRoleRun roleInfo = Singleton<DataRun>.Instance.role;
            var playerInfo = new PlayerInfo(-1)
            {
                CareerId = roleInfo.careerId,
                FaceStyle = roleInfo.face_id,
                HairStyle = roleInfo.hair_id,
                HairColorID = roleInfo.hair_color_id,
                HeroId = Bean<HeroMan>.Instance.GetMain().cfgId
            };
            var demoHero = new DemoHero(playerInfo, LayerConstants.HeroLayer, true, false, true);
            demoHero.Silhouette();
            demoHero.PlayAction(CharacterActionType.ACTION_STAND);
            // Unlike SetPlayer, the index is not clamped, so it must be a valid slot; Add cannot
            // collide because the slot was emptied above.
            demoHero.SetParent(playersTrans[index]);
            roleMap.Add(index, demoHero);
        }

        public virtual void Destroy()
        {
            // Clearing isWorking first turns later SetPlayer calls into no-ops; clearing Instance
            // last stops the drag handler from finding heroes.
            isWorking = false;
            if (roleMap != null)
            {
                foreach (var pair in roleMap)
                {
                    var demoHero = pair.Value;
                    DestroyDemoHero(demoHero);
                }
            }
            Instance = null;
        }

        private void DestroyDemoHero(DemoHero demoHero)
        {
            if (demoHero != null)
            {
                // Detached from its slot transform before its own Destroy runs.
                demoHero.SetParent(null);
                demoHero.Destroy();
            }
        }

        public void PlayAction(int index, CharacterActionType act)
        {
            // Empty slots are ignored.
            if (roleMap.ContainsKey(index))
            {
                roleMap[index].PlayAction(act);
            }
        }
    }
}
