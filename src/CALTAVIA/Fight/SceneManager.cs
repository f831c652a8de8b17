/*
 * Tracks every loaded Scene, which one is current and which is main, and drives the shared
 * GlobalSceneLight from the current scene. Load builds a scene, registers it and gives it its own
 * root through SceneRootRelocator. SetCurrentScene or SetMainScene must then pick a loaded scene
 * before light data, sky updates or LightReady can take effect. Unloading the current scene stops
 * the global light and clears the navigation mesh, and unloading the main scene drops that
 * reference too.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using Metadata;
using CALTAVIA.Game;

namespace CALTAVIA.Fight
{
    public class SceneManager : Singleton<SceneManager>
    {
        public void Init()
        {
            // Lights are created once and left disabled until SetCurrentSceneLightEnable turns
            // them on.
            globalLight.Create();

            globalLight.SetLightEnable(false);
        }

        public Light CharacterLight { get { return globalLight.CharacterLight; } }

        public Light UIModelLight
        {
            get { return globalLight.CharacterLight; }
            set { }
        }

        public Scene Load(SceneDataTemplate template, IList<IBundleLoadOperation> oplist = null, System.Action<Scene> OnLightmapLoaded = null)
        {
            Global.Assert(template != null);

            Scene scene = new Scene(template);
            // The lightmap callback is set before Load, so it is in place however soon the
            // lightmap finishes.
            scene.OnLightmapLoaded = OnLightmapLoaded;
            scene.Load(oplist);
            scenes.Add(scene);

            // Each loaded scene is parented under its own offset root; UnloadScene and UnloadAll
            // detach it again.
            rootRelocator.Attach(scene);

            return scene;
        }

        public void UnloadScene(Scene scene)
        {
            Global.Assert(scene != null);

            if (currentScene == scene)
            {
                currentScene = null;
                globalLight.Stop();
                ClearCurrentSceneNavimesh();
            }
            if (mainScene == scene)
                mainScene = null;

            rootRelocator.Deattach(scene);

            scenes.Remove(scene);
            scene.UnLoad();

            // Shared resources are released only outside Battle, Dying and BattleResult, so
            // unloading a scene mid-fight leaves them loaded.
            GameFSMStateType t = Game.Game.Instance.GetFSMState();
            if (t != GameFSMStateType.Battle && t != GameFSMStateType.Dying && t != GameFSMStateType.BattleResult)
                ResourceReleaseMan.Instance.UnloadAll(ResourceUsage.UsageType.None);
        }

        public void UnloadAll()
        {
            // Unlike UnloadScene, this path does not release resources through ResourceReleaseMan.
            foreach (Scene sc in scenes)
            {
                rootRelocator.Deattach(sc);
                sc.UnLoad();
            }

            scenes.Clear();
            currentScene = null;
            mainScene = null;
            globalLight.Stop();
            ClearCurrentSceneNavimesh();
        }

        public Scene CurrentScene { get { return currentScene; } }

        public void Tick(float deltaTime)
        {
            globalLight.Tick(deltaTime);
        }

        public void SetMainScene(Scene scene, int lightDataIndex)
        {
            mainScene = scene;
            SetCurrentScene(scene, lightDataIndex);
        }

        public void SetCurrentScene(Scene scene, int lightDataIndex)
        {
            // Re-selecting the current scene returns early, so its light data index is not
            // reapplied; SetCurSceneLightData does that.
            if (currentScene == scene) return;

            Global.Assert(scene != null);
            // Only scenes registered by Load may become current.
            Global.Assert(scenes.Contains(scene));

            if (currentScene != null)
            {
                globalLight.Stop();
            }

            currentScene = scene;

            // A tween time of 0 applies the new scene's light data at once.
            SetCurSceneLightData(lightDataIndex, 0f);
        }

        // enable/disable light render of current scene
        public void SetCurrentSceneLightEnable(bool enable)
        {
            globalLight.SetLightEnable(enable);
        }

        public void ApplySceneLightMapData(Scene scene, int lightRenderIndex)
        {
            if (scene != null)
            {
                scene.ApplySceneLightMapData(lightRenderIndex);
            }
        }

        public void UnloadSceneLightMapData(Scene scene, int lightRenderIndex, bool removeLightmap = false)
        {
            if (scene != null)
            {
                scene.UnloadSceneLightMapData(lightRenderIndex, removeLightmap);
            }
        }

        public bool LightReady()
        {
            return (currentScene != null && globalLight.Ready());
        }

        public void SetCurSceneLightData(int index, float tweenTime)
        {
            if (currentScene != null)
            {
                // index selects one of the current scene's light render entries. With no current
                // scene the call does nothing.
                LightRenderMetadata lightMap = currentScene.GetLightRendererMetadata(index);
                globalLight.SetLightRender(lightMap, tweenTime);
            }
        }

        public void SetMainSceneVisible(bool visible)
        {
            if (mainScene != null) mainScene.SetVisible(visible);

            Client.Character.HostPlayer host = Client.Character.PlayerManager.Instance.GetHostPlayer();
            // Hiding the main scene also takes control away from the host player, and showing it
            // gives control back.
            if (host != null) host.EnableControl(visible);
        }

        public Scene GetScene(int id)
        {
            // This is a linear search by template id. Because scenes is a HashSet, if two loaded
            // scenes share an id, which one is returned is not defined.
            foreach (Scene sc in scenes)
            {
                if (sc != null && sc.Template.id == id)
                {
                    return sc;
                }
            }

            return null;
        }

        public void UpdateSky()
        {
            if (currentScene != null)
            {
                currentScene.UpdateSky();
            }
        }

        private static void ClearCurrentSceneNavimesh()
        {
            CALTAVIA.FFFight.NavigationMan.Instance.ClearNavimesh();
        }

        private Scene currentScene;
        private Scene mainScene;

        private GlobalSceneLight globalLight = new GlobalSceneLight();

        private HashSet<Scene> scenes = new HashSet<Scene>();

        private SceneRootRelocator rootRelocator = new SceneRootRelocator();
    }
}
