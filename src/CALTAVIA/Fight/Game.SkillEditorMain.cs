/*
 * Unity entry component for the skill editor. Awake logs the platform paths, keeps the app running
 * in the background at 60 fps, survives scene loads and initialises the SkillEditorGame singleton
 * with itself as coroutine runner. Update ticks UniqueMain and then the game with the frame delta.
 * OnGUI feeds events to the virtual joystick and debug drawing, and quitting disposes the game
 * before UniqueMain.
 */
using UnityEngine;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    ///     for skill editor
    /// </summary>
    public class SkillEditorMain : MonoBehaviour
    {
        private readonly Unique.UniqueMain _uniqueMain = Unique.UniqueMain.Instance;
        private SkillEditorGame _game;

        private void Awake()
        {
            LogMan.Log("============================================================");
            LogMan.Log($"DataPath: {Application.dataPath}");
            LogMan.Log($"StreamingAssetsPath: {Application.streamingAssetsPath}");
            LogMan.Log($"PersistentDataPath: {Application.persistentDataPath}");
            LogMan.Log($"TemporaryCachePath: {Application.temporaryCachePath}");
            LogMan.Log("============================================================");

            Application.runInBackground = true;
            Application.targetFrameRate = 60;

            // Keeps this object, and so the per-frame ticking, alive across scene changes.
            DontDestroyOnLoad(gameObject);

            _game = SkillEditorGame.Instance;

            // Init runs inside Awake, so the game is ready before the first Update.
            _game.Init(this);
        }

        private void Start()
        {
        }

        private void Update()
        {
            float deltaTime = Time.deltaTime;

            // UniqueMain is ticked before the game on every frame.
            if (_uniqueMain != null)
            {
                _uniqueMain.Tick(deltaTime);
            }

            if (_game != null)
            {
                _game.Tick(deltaTime);
            }
        }

        private void OnApplicationQuit()
        {
            _game.Dispose();
            _uniqueMain.Dispose();
        }

        #region Draw Info

        private void OnGUI()
        {
            // The joystick receives every GUI event, including repaint and layout passes.
            VirtualJoystick.OnGUI(Event.current);

            if (_game != null)
            {
                _game.DebugDraw();
            }
        }

        #endregion
    }
}
