/*
 * Runs a standalone preview in which one character plays GFX actions. GFXActionEditorMain, a
 * MonoBehaviour, sets up the editor environment and forwards Unity's update, focus and pause
 * callbacks to the GFXActionEditorGame singleton, but only after the environment reports it is
 * initialized. The game singleton starts the audio engine when it is first accessed. Each frame it
 * ticks the main loop, the character, the models, the GFX and the audio listener. ReloadModel
 * rebuilds the character, and PlayGFXAction swaps the named action on the model and plays it.
 * Destroy tears all of this down and clears IsReady.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unique;
using UnityEngine;
namespace Unique {
    public class GFXActionEditorGame {
        private readonly UniqueMain _uniqueMain = UniqueMain.Instance;
        private Character _character;
        public static bool IsReady = false;

        /// <summary>
        /// Creator's static readonly field is built the first time Instance is read, and the
        /// runtime runs that type initializer only once.
        /// </summary>
        public static GFXActionEditorGame Instance {
            get { return Creator._instance; }
        }

        class Creator {
            public static readonly GFXActionEditorGame _instance = new GFXActionEditorGame();
        }
        /// <summary>
        /// Audio init and bank loading run here, and IsReady becomes true only after both calls
        /// return.
        /// </summary>
        private GFXActionEditorGame() {
            Unique.Audio.AudioEngine.Init();
            Unique.Audio.AudioEngine.LoadBanks();
            IsReady = true;
        }
        /// <summary>
        /// Order per frame: main loop, character, models, then GFX. The audio listener then follows
        /// Camera.main, so a main camera must exist.
        /// </summary>
        public void Tick(float deltaTime) {
            _uniqueMain.Tick(deltaTime);
            if (_character != null) {
                _character.Tick(deltaTime);
            }
            ModelManager.Instance.Tick(deltaTime, false);
            Singleton<GFXManager>.Instance.Tick(deltaTime);

            var ts = Camera.main.transform;
            Unique.Audio.AudioEngine.UpdateListener(ts.position, ts.forward, ts.up);
        }
        public void LateTick(float deltaTime) {
            Unique.Audio.AudioEngine.LateUpdate(deltaTime);
        }
        public void OnApplicationFocus(bool focus) {
            Unique.Audio.AudioEngine.OnApplicationFocus(focus);
        }
        public void OnApplicationPause(bool pause) {
            Unique.Audio.AudioEngine.OnApplicationPause(pause);
        }
        /// <summary>
        /// Clears IsReady first, then destroys the character, every GFX and every model, then
        /// disposes the main loop and shuts audio down.
        /// </summary>
        public void Destroy() {
            IsReady = false;
            if (_character != null) {
                _character.Destroy();
                _character = null;
            }
            Singleton<GFXManager>.Instance.DestroyAllGFX();
            ModelManager.Instance.DestroyAllModel();
            _uniqueMain.Dispose();
            Unique.Audio.AudioEngine.OnApplicationQuit();
        }
        /// <summary>
        /// Destroys any previous character before building a new skin. The main model uses scale
        /// 1.0 at high quality. The left and right parts are attached under part keys 2 and 3, each
        /// only when its Model string is non-empty.
        /// </summary>
        public void ReloadModel(string path, ModelInfo left, ModelInfo right) {
            if (_character != null) {
                _character.Destroy();
                _character = null;
            }
            DataCharacterSkin skinData = new DataCharacterSkin();
            skinData.action = new DataCharacterAction();
            skinData.model = new DataCharacterModel();
            skinData.model.main = ModelInfo.Create(path, 1.0f, PrefabQuality.High);
            if (!ExtendedString.IsNullOrEmpty(left.Model)) {
                skinData.model.parts.Add(2, left);
            }
            if (!ExtendedString.IsNullOrEmpty(right.Model)) {
                skinData.model.parts.Add(3, right);
            }
            _character = new Character(FightCore.UnimplementedCore, 1, "player", skinData, true);
            _character.StandAction = string.Empty;
        }
        /// <summary>
        /// Does nothing when data is null or the character has no view or model. First removes any
        /// action with the same name and resets the material shader and properties, so effects from
        /// an earlier play do not remain. It then adds the data, registers EffectiveTime as a
        /// temporary action length under the model's bundle, and plays the action by its Name.
        /// </summary>
        public void PlayGFXAction(GFXActionData data) {
            CharacterView view = Singleton<UnityStageModelViewSystem>.Instance.GetView(_character);
            if (data != null && view != null && view.GetModel() != null) {
                Model model = view.GetModel();
                model.RemoveGFXAction(data.Name);
                model.ResetMaterialShader();
                model.ResetMaterialProperty();
                model.AddGFXAction(data);
				Singleton<ActionLengthMan>.Instance.AddTempActionLength(view.GetModel().Bundle, data.Name, data.EffectiveTime);
                _character.PlayAnimation(data.Name, 0, 0.2f, 1, true);
            }
        }

        public void StopGFXAction() {
            if (_character != null) {
                _character.StopAction();
            }
        }

        /// <summary>
        /// Does nothing when there is no view or model.
        /// </summary>
        public void RemoveGFXAction(string action) {
            CharacterView view = Singleton<UnityStageModelViewSystem>.Instance.GetView(_character);
            if (view != null && view.GetModel() != null) { 
                Model model = view.GetModel();
                model.RemoveGFXAction(action);
            }
        }

        /// <summary>
        /// Returns false when no character is loaded.
        /// </summary>
        public bool IsPlayingGFXAction(string action) {
            if (_character != null) {
                return _character.IsPlayingAction(action);
            }
            return false;
        }
    }
}

namespace Unique {
    public class GFXActionEditorMain : MonoBehaviour {
        private GFXActionEditorGame _game;

        /// <summary>
        /// Logs the Unity paths and starts the editor environment in Mini mode. It keeps the app
        /// running in the background with a 60 fps target and survives scene loads. Reading
        /// Instance then constructs the game.
        /// </summary>
        void Awake() {
            LogMan.Log("============================================================");
            LogMan.Log("DataPath: " + Application.dataPath);
            LogMan.Log("StreamingAssetsPath: " + Application.streamingAssetsPath);
            LogMan.Log("PersistentDataPath: " + Application.persistentDataPath);
            LogMan.Log("TemporaryCachePath: " + Application.temporaryCachePath);
            LogMan.Log("============================================================");

            FFEditorEnv.Instance.Init(FFEditorEnv.Module.Mini);
            Application.runInBackground = true;
            Application.targetFrameRate = 60;
            DontDestroyOnLoad(gameObject);
            
            _game = GFXActionEditorGame.Instance;
        }

        /// <summary>
        /// The editor environment ticks every frame, even before it is initialized. The game ticks
        /// only after IsInited returns true.
        /// </summary>
        void Update() {
            FFEditorEnv.Instance.Tick();
            if (_game != null && FFEditorEnv.Instance.IsInited()) {
                _game.Tick(Time.deltaTime);
            }
        }

        void LateUpdate() {
            if (_game != null && FFEditorEnv.Instance.IsInited()) {
                _game.LateTick(Time.deltaTime);
            }
        }

        void OnApplicationFocus(bool focus) {
            if (_game != null && FFEditorEnv.Instance.IsInited()) {
                _game.OnApplicationFocus(focus);
            }
        }

        void OnApplicationPause(bool pause) {
            if (_game != null && FFEditorEnv.Instance.IsInited()) {
                _game.OnApplicationPause(pause);
            }
        }

        /// <summary>
        /// Tears down the game before the editor environment.
        /// </summary>
        void OnApplicationQuit() {
            _game.Destroy();
            FFEditorEnv.Instance.Destroy();
        }
    }
}
