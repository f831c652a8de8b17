/*
 * Declares bundle-loading contracts. Loaded content yields its main asset or a named asset and can
 * be unloaded. A load operation reports completion, progress and the bundles it covers, and a
 * callback processor registers actions against operations and has an Update step.
 */
using System;
using CALTAVIA;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using UnityEngine;
using LuaInterface;

using UnityEngine;

namespace CALTAVIA.Unity
{
    public interface IBundleContent
    {
        UnityEngine.Object GetMainAsset();
        UnityEngine.Object GetAsset(String name);
        UnityEngine.Object[] DEBUG_GetAssets();
        void Unload();
        void SkipAssetDestroyOnUnload();
    }

    public interface IBundleLoadOperation
    {
        bool isDone { get; }
        float progress { get; }
        TempList<string> GetBundles();
        bool needSalvation { get; }
        void SaveMe();
    }

    public interface IBundleTriggerNextLoad
    {
        void TriggerNextLoad();
    }

    public interface ICallbackProcessor
    {
        void Clear();
        void RegisterLoadCallback(IBundleLoadOperation op, Action callback);
        void Update();
    }

    internal interface IDebugBundle
    {
        string[] GetMainBundles();
    }

    public enum ResourceType
    {
        Global,
        AtomDependent,
        Main,
    }
}
