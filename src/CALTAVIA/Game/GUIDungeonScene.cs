/*
 * Shows one world-map monster model in a UI scene and moves the scene camera to match it, all
 * through static entry points that act on a single shared instance. PreloadBeforeShow adds the
 * scene bundles and each monster model to the caller's load list. LoadScene then instantiates the
 * scene once and runs Init, which creates the character view and places the camera at its default
 * pose. MoveTo looks up a monster config and passes it to the instance, and Destroy tears the view
 * down. Until LoadScene has run, or after Destroy, MoveTo does nothing.
 */
using UnityEngine;
using System.Collections;

using CALTAVIA.Unity;
using Unique;
using Unique.Cameras;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
    public class GUIWorldMapMonsters : MonoBehaviour
    {
        /// <summary>
        /// Indexed by a monster config's transform_index; each entry supplies the parent for the
        /// monster model and the camera pose used while that monster is shown.
        /// </summary>
        [SerializeField] GUITeamDungeonCameraLocation[] locations;
        /// <summary>
        /// Camera pose applied by Init, before any monster has been shown.
        /// </summary>
        [SerializeField] Transform defaultCameraTransform;

        /// <summary>
        /// Filled by the Instantiate call in LoadScene; Destroy resets only instance, not this
        /// field.
        /// </summary>
        static GameObject modelObject;
        /// <summary>
        /// The single live scene; while it is non-null, LoadScene returns early, and while it is
        /// null, MoveTo does nothing.
        /// </summary>
        static GUIWorldMapMonsters instance;

        /// <summary>
        /// Config now on display; MoveToConf compares its id to skip reloading the same monster.
        /// </summary>
        ConfWorldMapMonster confCurrent;
        CharacterView monsterCurrent;

        /// <summary>
        /// Only appends load operations to the caller's list, so the caller decides when they
        /// finish. A null confMonsters still preloads the scene bundles, and null entries or
        /// entries with an empty model are skipped.
        /// </summary>
        public static void PreloadBeforeShow(System.Collections.Generic.IList<IBundleLoadOperation> op, UISceneModelSituation situation, System.Collections.Generic.IEnumerable<ConfWorldMapMonster> confMonsters = null)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(situation, op);

            if (confMonsters == null)
            {
                return;
            }

            foreach (var confMonster in confMonsters)
            {
                if (confMonster == null)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(confMonster.model))
                {
                    continue;
                }
                op.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(confMonster.model));
            }
        }

        /// <summary>
        /// Returns without doing anything while a scene already exists, so calling it twice does
        /// not create a second model. Init runs only when Instantiate produced an instance.
        /// </summary>
        public static void LoadScene(GUIWindow window, UISceneModelSituation situation)
        {
            if (instance != null)
            {
                return;
            }

            Singleton<UIAppendedModelMan>.Instance.Instantiate(
                window.GetNode(),
                situation,
                out modelObject,
                out instance);

            if (instance != null)
            {
                instance.Init();
            }
        }

        /// <summary>
        /// Clears the view first and then drops the instance, so the next LoadScene builds a fresh
        /// scene.
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                instance.Clear();
                instance = null;
            }
        }

        public static void MoveTo(int worldMapMonsterId)
        {
            MoveTo(worldMapMonsterId, true);
        }

        public static void MoveTo(int worldMapMonsterId, bool alive)
        {
            if (instance == null)
            {
                return;
            }
            var conf = Config.Get<ConfWorldMapMonster>(worldMapMonsterId, true);
            if (conf == null)
            {
                return;
            }
            instance.MoveToConf(conf, alive);
        }

        /// <summary>
        /// Ticks the character view every frame so that its model and actions advance.
        /// </summary>
        void Update()
        {
            float deltaTime = Time.deltaTime;
            if (monsterCurrent != null)
            {
                monsterCurrent.Tick(deltaTime);
            }
        }

        void Init()
        {
            // Creates an empty view with no model; models are loaded later by MoveToConf.
            monsterCurrent = new CharacterView(ResourceGameObjectTag.UI, "MonsterOnMap");
            SetCameraTransform(defaultCameraTransform);
        }

        void Clear()
        {
            if (monsterCurrent != null)
            {
                monsterCurrent.Destroy();
                monsterCurrent = null;
            }
            confCurrent = null;
        }



        void MoveToConf(ConfWorldMapMonster confMonster, bool alive)
        {
            if (confMonster == null)
            {
                return;
            }

            // Same monster id as the one shown: only the visibility changes, with no reload and no
            // camera move. For example, MoveTo(5) followed by MoveTo(5, false) just hides the
            // model.
            if (confCurrent != null && confCurrent.id == confMonster.id)
            {
                monsterCurrent.Visible = alive;
                return;
            }

            // An index with no location returns before confCurrent changes, so the previous
            // monster and camera stay as they were.
            var location = GetLocationAt(confMonster.transform_index);
            if (location == null)
            {
                return;
            }
            confCurrent = confMonster;



            // The view is made visible while the model loads and its first action starts; the
            // alive flag is applied only afterwards.
            monsterCurrent.Visible = true;
            monsterCurrent.LoadModel(confCurrent.model);
            GameObjectUtil.SetParent(monsterCurrent.Root, location.MonsterPosition, false);


            // Only the first configured action is played; a null or empty list plays nothing.
            if ((confCurrent.actions != null) && confCurrent.actions.Length > 0)
            {
                monsterCurrent.PlayGFXAction(confCurrent.actions[0]);
            }

            monsterCurrent.Visible = alive;


            SetCameraTransform(location.CameraPosition);
        }

        /// <summary>
        /// Returns null for a missing array or an out-of-range index; with three locations, index 3
        /// or -1 gives null.
        /// </summary>
        GUITeamDungeonCameraLocation GetLocationAt(int index)
        {
            if (locations == null)
            {
                return null;
            }
            if (index < 0 || index >= locations.Length)
            {
                return null;
            }
            return locations[index];
        }

        /// <summary>
        /// A null transform leaves the camera where it is.
        /// </summary>
        void SetCameraTransform(Transform t)
        {
            if (t == null)
            {
                return;
            }

            SmartCamera.Instance.SetPosition(t.position);
            SmartCamera.Instance.SetRotation(t.rotation);
        }
    }


    /// <summary>
    /// Holds serialized scene references and settings only; it has no behaviour of its own.
    /// </summary>
    public class GUIDungeonScene : MonoBehaviour
    {
        public GameObject cameraPos;
        public string enterDungeonAnimation;
        public float enterDungeonAnimationDuration;
        public Transform npcPos;
    }
}
