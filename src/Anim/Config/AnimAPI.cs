/*
 * Declares the contract between animation playback and the host game. IAnimAPI covers config and
 * template lookup, logging, 2D sound and music, fight pause and resume, play permission and play
 * records, ticking, stage, scene, hero, monster, NPC and gadget queries, UI and screen fades,
 * movies, and pausing audio. AnimTickType names the two ticking modes that IsTicking is asked
 * about. AnimDisplayInfo carries an entity's two ids, its position, rotation and a text field, and
 * GetMonstersInStage returns a sequence of them. AnimReaction is a flags set of pause, skip-goto
 * and stop responses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Anim.Config;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Color = UnityEngine.Color;

namespace Anim.Config
{
    /// <summary>
    /// Passed to IAnimAPI.IsTicking to ask whether that kind of ticking is currently active.
    /// </summary>
    public enum AnimTickType
    {
        StageTicking,
        AnimTicking
    }
}

namespace Anim
{
    /// <summary>
    /// Holds both id and presentId. GetOnlyMonster likewise takes a presentId alongside a second
    /// id.
    /// </summary>
    public struct AnimDisplayInfo
    {
        public int id;
        public int presentId;
        public Vector3 position;
        public Vector3 rotation;
        public string info;
    }

    /// <summary>
    /// Values are powers of two so they can be combined. For example, Pause | Stop = 1 + 4 = 5, and
    /// None (0) means no flag is set.
    /// </summary>
    [Flags]
    public enum AnimReaction
    {
        None = 0,
        Pause = 1,
        SkipGoto = 2,
        Stop = 4,
    }

    public interface IAnimAPI
    {
        string ConfigPath { get; }
        IEnumerable<AnimTemplate> GetAnimTemplates();
        /// <summary>
        /// Returns the template, and through the out parameter the override config that goes with
        /// that id.
        /// </summary>
        AnimTemplate GetAnimTemplateWithId(int id, out AnimOverrideConfig overrideConfig);
        int NextAvailableTemplateId();
        /// <summary>
        /// Lists custom curve types for a unit type as id and name pairs. CreateBlankCustomCurveKey
        /// takes one of those int ids.
        /// </summary>
        IEnumerable<KeyValuePair<int, string>> CustomCurveTypes(AnimUnitType unitType);
        CustomCurveKey CreateBlankCustomCurveKey(int customCurveType);

        string BundleFileExtension { get; }
        string ResourceFolder { get; }
        void LogError(string message, params object[] args);
        void LogMessage(string message, params object[] args);
        void Play2DSound(int id, string name);
        void Stop2DSound(int id, string name);
        void PlayBGM(int id, string name);
        void StopBGM(int id, string name);
        void PauseFight();
        void ResumeFight();
        /// <summary>
        /// CanPlayAnim and SavePlayRecord take the same id and playonce pair, so a check and the
        /// record written after playing use matching arguments.
        /// </summary>
        bool CanPlayAnim(int id, bool playonce);
        bool CanPlayMovie(int id);
        void SavePlayRecord(int id, bool playonce);
        bool IsTicking(AnimTickType tickingType);
        void Tick(float deltaTime);

        string ConvertResourcePath(string fullPath);
        void TriggerCustomGlobalControlEvent(CustomGlobalControlParam param);
        void TriggerCustomPlayControlEvent(CustomPlayControlParam param);
        void OnAfterFinish(AnimRuntimeContext context);

        void AddTouchScreenCallback(Action callback);
        void RemoveTouchScreenCallback(Action callback);

        IEnumerable<KeyValuePair<string, int>> GetDevicesQualities();
        int DeviceQualityInEditor { get; set; }

        IEnumerable<KeyValuePair<int, string>> GetStageConfigs();
        string GetStageName(int id);
        AnimStage CurrentStage();
        IEnumerable<AnimDisplayInfo> GetMonstersInStage(int id);
        void SwitchToMainStage();

        IEnumerable<KeyValuePair<int, string>> GetSceneConfigs();
        string GetSceneName(int id);
        AnimScene GetSceneWithTypeId(int id);
        /// <summary>
        /// Returns a Vector3, so the caller gets a position back from the switch.
        /// </summary>
        Vector3 SwitchToEmptyScene(StoryBoard storyBoard);
        Dictionary<string, string> CharacterBuiltinActions { get; }
        void ShowIrrelevantCharacter(StoryBoard storyBoard);
        void HideIrrelevantCharacter(StoryBoard storyBoard);
        IEnumerable<KeyValuePair<int, string>> GetHeroConfigs();
        string GetHeroName(int id);
        /// <summary>
        /// The same index can select a different hero depending on initialOrder, as in
        /// IAnimResourceFactory.LoadHeroAtIndex.
        /// </summary>
        AnimHero GetHeroAtIndex(int index, bool initialOrder);
        AnimHero GetOnlyHeroWithTypeId(int presentId);
        IEnumerable<KeyValuePair<int, string>> GetMonsterConfigs();
        string GetMonsterName(int id);
        AnimMonster GetOnlyMonster(int presentId, int idInStage);
        IEnumerable<KeyValuePair<int, string>> GetNPCConfigs();
        string GetNPCName(int id);
        AnimNPC GetOnlyNPCWithTypeId(int id);
        IEnumerable<AnimGadget> GetGadgets(int stageId);
        AnimGadget GetGadgetWithId(int stageId, int gadgetId);
        string GetGadgetName(int id, int stageId);
        Dictionary<int, string> GetGadgetStates(int templateId);

        IEnumerable<KeyValuePair<int, string>> GetExternalResConfigs();

        Dictionary<string, string> AllOfUI { get; }
        bool UIAvailable();
        void ShowSubtitle(string content, float duration);
        string ToLocale(string text);
        void HideIrrelevantUI(bool all);
        void ShowIrrelevantUI(bool all);
        void ShowUI(string ui, AnimTemplate template, string parameter, Vector2 position);
        void HideUI(string ui, AnimTemplate template);
        /// <summary>
        /// Both fades take a completion callback, so any step that must run after the fade belongs
        /// in onFinish.
        /// </summary>
        void ScreenFadeBlock(Color color, float duration, Action onFinish);
        void ScreenFadeClear(Color color, float duration, Action onFinish);
        void SetLetterBoxVisible(bool visible);
        float ScreenRatio { get; }
        /// <summary>
        /// Takes the action to run on skip rather than a bool.
        /// </summary>
        void SetSkipEnable(Action onSkip);
        void TriggerCustomUIEvent(CustomUIParam param);
        void PrepareUI();
        bool IsCameraEffectSupported(CurveType curveType);

        void PlayMovie(string file);
        void CloseMovie();
        void PauseMovie();
        void ResumeMovie();
        void SetMovieTime(int ms);

        void PauseAudio();
        void ResumeAudio();
    }
}
