/*
 * Shows 3D models behind UI screens, one live instance per scene-model situation, shared by the UI
 * commands that ask for it. Instantiate maps a command ID to a situation, reuses or clones the
 * model and data objects, pushes the situation's config onto the perilog stack and rebuilds the
 * lights from the config on top. DestroyWithUINode unmaps the command, pops the stack down to that
 * situation, destroys the objects once their count reaches zero, then restores the entries popped
 * above it. While any instance exists the main scene and stage units are hidden. PreloadBundles
 * queues loads for the same model and data names that Instantiate later clones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unique.StageUnits;

namespace CALTAVIA.Game
{
    public class UIAppendedModelMan : Singleton<UIAppendedModelMan>
    {
        /// <summary>
        /// A live model for one situation; ReferenceCount goes up with each stack entry Instantiate
        /// pushes for it and down once per command released in DestroyWithUINode.
        /// </summary>
        class UIModelInstance
        {
            public ConfUiSceneModel Conf { get; set; }
            public GameObject ModelRoot { get; set; }
            public GameObject DataRoot { get; set; }
            public int ReferenceCount { get; set; }
        }

        /// <summary>
        /// Pool of scene lights keyed by the config light name, so a light name used by several
        /// situations reuses one Light object.
        /// </summary>
        class UIAppendedLights
        {
            const int NumLimit = 15;    // Make 15 practically unlimited
            /// <summary>
            /// Values can be destroyed Unity objects, which compare equal to null; the loops skip
            /// them and Enlighten recreates them.
            /// </summary>
            Dictionary<string, Light> createdLights;
            UIAppendedModelMan man;

            public UIAppendedLights(UIAppendedModelMan man)
            {
                this.createdLights = new Dictionary<string, Light>();
                this.man = man;
            }

            /// <summary>
            /// Runs after every perilog change, so only the lights of the config on top are lit;
            /// with an empty stack, a missing instance or a config without lights, every pooled
            /// light stays off.
            /// </summary>
            public void SetupLights(UISceneModelPerilog perilog)
            {
                // At first turn off all the lights.
                // This Enlighten() will turn the light on demand.
                foreach(var l in createdLights.Values)
                {
                    if(l == null)
                        continue;
                    l.enabled = false;
                }

                KillRedundant();

                if(perilog.Depth <= 0)
                    return;

                var instance = man.LocateInstance(perilog.Peek());
                if(instance == null || instance.Conf == null)
                    return;

                var lights = instance.Conf.lights;
                if(lights == null || lights.Length == 0)
                    return;

                foreach(var light in lights)
                    Enlighten(light);
            }

            void KillRedundant()
            {
                // Trimming is all or nothing: with 16 pooled names all 16 are destroyed and the
                // dictionary cleared, then Enlighten recreates only the ones the top config lists.
                if(createdLights.Count <= NumLimit)
                    return;

                foreach(var l in createdLights)
                {
                    if(l.Value == null)
                        continue;

                    GameObjectUtil.Destroy(l.Value.gameObject);
                }

                createdLights.Clear();
            }

            void Enlighten(ConfUiLight conf)
            {
                if(conf == null)
                    return;

                Transform trans = null;

                // Presaved light or creation
                Light light;
                // A missing name and a destroyed light both lead to a new unparented GameObject
                // named after the config, overwriting the dictionary entry.
                if(!createdLights.TryGetValue(conf.name, out light) || light == null)
                {
                    var go = new GameObject(conf.name);
                    trans = go.transform;
                    light = go.AddComponent<Light>();
                    createdLights[conf.name] = light;
                }
                else
                    trans = light.transform;

                // Setup
                var lightType = (LightType)conf.light_type;
                // light_type is cast straight to UnityEngine.LightType, so the config holds that
                // enum's integer value.
                light.type = lightType;
                light.cullingMask = conf.cull_mask;
                light.color = conf.color;
                light.intensity = conf.intensity;

                trans.position = conf.position;
                trans.eulerAngles = conf.euler_angles;

                light.enabled = true;
            }
        }

        UIAppendedLights lights;
        /// <summary>
        /// Scratch stack used only by DestroyWithUINode to hold instances popped above the one
        /// being released, so they can be pushed back in their first order.
        /// </summary>
        Stack<UIModelInstance> fakeDeath;
        /// <summary>
        /// Each command ID is mapped to at most one situation; this is how a UI node finds what to
        /// release.
        /// </summary>
        Dictionary<CmdID, UISceneModelSituation> cmdModels;
        Dictionary<UISceneModelSituation, UIModelInstance> instances;

        /// <summary>
        /// Stack of configs in the order models were shown; its top decides which lights are lit.
        /// </summary>
        [NoToLua]
        public UISceneModelPerilog perilog { get; private set; }

        [NoToLua]
        public UIAppendedModelMan()
        {
            this.perilog = new UISceneModelPerilog();
            this.lights = new UIAppendedLights(this);
            this.fakeDeath = new Stack<UIModelInstance>();
            this.cmdModels = new Dictionary<CmdID, UISceneModelSituation>(Singleton<CmdIDEqualityComparer>.Instance);
            this.instances = new Dictionary<UISceneModelSituation, UIModelInstance>(
                Singleton<UISceneModelSituationEqualityComparer>.Instance);
        }

        /// <summary>
        /// Adds one load operation for each non-empty model and data name; adds nothing when the
        /// situation has no config.
        /// </summary>
        public void PreloadBundles(UISceneModelSituation situation, IList<IBundleLoadOperation> operations)
        {
            var conf = Config.Get_E<UISceneModelSituation, ConfUiSceneModel>(situation, true);
            if(conf == null)
                return;

            if(!string.IsNullOrEmpty(conf.model_name))
                operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(conf.model_name));
            if(!string.IsNullOrEmpty(conf.data_name))
                operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(conf.data_name));
        }

        /// <summary>
        /// Returns a two-element array of the model and data components; either entry is null when
        /// the object or its component is absent.
        /// </summary>
        public GUIUniversalView[] Instantiate(UINode uinode, UISceneModelSituation situation)
        {
            GUIUniversalView m1, m2;
            Instantiate(uinode, situation, out m1, out m2);
            return new GUIUniversalView[] { m1, m2 };
        }

        [NoToLua]
        public void Instantiate<TM>(UINode uinode, UISceneModelSituation situation,
            out TM model) where TM : MonoBehaviour
        {
            GameObject mo;
            Instantiate(uinode, situation, out model, out mo);
        }

        [NoToLua]
        public void Instantiate(UINode uinode, UISceneModelSituation situation,
            out GameObject modelObject)
        {
            GameObject dummy;
            Instantiate(uinode, situation, out modelObject, out dummy);
        }

        /// <summary>
        /// The typed overloads all funnel into the GameObject pair overload and then look up the
        /// requested component on each object.
        /// </summary>
        [NoToLua]
        public void Instantiate<TM, TD>(UINode uinode, UISceneModelSituation situation, 
            out TM model, out TD data)
            where TM : MonoBehaviour
            where TD : MonoBehaviour
        {
            data = null;
            GameObject dummy;
            Instantiate(uinode, situation, out model, out dummy);
            if(dummy != null)
                data = dummy.GetComponent<TD>();
        }

        [NoToLua]
        public void Instantiate<TM>(UINode uinode, UISceneModelSituation situation,
            out TM model, out GameObject dataObject) where TM : MonoBehaviour
        {
            model = null;
            GameObject modelObject = null;
            Instantiate(uinode, situation, out modelObject, out dataObject);
            if(modelObject != null)
                model = modelObject.GetComponent<TM>();
        }

        [NoToLua]
        public void Instantiate<TD>(UINode uinode, UISceneModelSituation situation, 
            out GameObject modelObject, out TD data) where TD : MonoBehaviour
        {
            data = null;
            GameObject dataObject = null;
            Instantiate(uinode, situation, out modelObject, out dataObject);
            if(dataObject != null)
                data = dataObject.GetComponent<TD>();
        }

        [NoToLua]
        public void Instantiate(UINode uinode, UISceneModelSituation situation,
            out GameObject modelObject, out GameObject dataObject)
        {
            modelObject = null;
            dataObject = null;

            // Without a usable command ID both outputs stay null and no state changes.
            if(uinode == null || uinode.cmd == null ||
                uinode.cmd.ID == CmdID.CmdNone)
                return;

            // A command holds one situation at a time; moving it to another releases the one it
            // held, so no model is left without a command to release it.
            UISceneModelSituation held;
            if(cmdModels.TryGetValue(uinode.cmd.ID, out held) && held != situation)
                DestroyWithUINode(uinode);

            var instance = this.LocateInstance(situation);
            if(instance != null)
            {
                modelObject = instance.ModelRoot;
                dataObject = instance.DataRoot;

                // A repeat request from an already mapped command for the situation on top only
                // shares the model; otherwise it is pushed again with its count raised, so the
                // count tracks stack entries.
                if(perilog.Peek() != situation || !cmdModels.ContainsKey(uinode.cmd.ID))
                {
                    // Example: command A opens S (count 1, stack [S]); command B then opens S, B
                    // is unmapped so S is pushed again (count 2, stack [S, S]); A asking again for
                    // S adds nothing.
                    ++instance.ReferenceCount;
                    perilog.Push(instance.Conf);
                    lights.SetupLights(perilog);
                }

                // A command already mapped here holds this very situation, so the mapping stays.
                if(!cmdModels.ContainsKey(uinode.cmd.ID))
                    cmdModels[uinode.cmd.ID] = situation;
            }
            else    // No referenced at all
            {
                var conf = Config.Get_E<UISceneModelSituation, ConfUiSceneModel>(situation, true);
                if(conf == null)
                    return;

                // Pushed before cloning; if the model clone fails the entry is popped again,
                // leaving the stack, mappings and instances as they were.
                perilog.Push(conf);

                modelObject = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(conf.model_name);
                if(modelObject == null)
                {
                    perilog.Pop();
                    return;
                }

                // A failed or absent data clone does not abort; the instance then has a null
                // DataRoot.
                if(!string.IsNullOrEmpty(conf.data_name))
                    dataObject = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(conf.data_name);

                cmdModels[uinode.cmd.ID] = situation;

                this.instances[situation] = new UIModelInstance
                {
                    Conf = conf,
                    ModelRoot = modelObject,
                    DataRoot = dataObject,
                    ReferenceCount = 1
                };

                // The first live instance hides the main scene and stage units; DestroyWithUINode
                // shows them again when the dictionary empties.
                if(instances.Count == 1)
                {
                    Singleton<SceneManager>.Instance.SetMainSceneVisible(false);
                    Singleton<StageUnitManager>.Instance.HideAllUnitTemporial();
                }

                // The prefab lightmap is applied here on creation; the reuse branch does not apply
                // it.
                if(!string.IsNullOrEmpty(conf.lightmap_data))
                   GlobalLightMap.ApplyPrefabLightmap(conf.lightmap_data, modelObject);

                lights.SetupLights(perilog);
            }
        }

        public void DestroyWithUINode(UINode uinode)
        {
            if(uinode == null || uinode.cmd == null ||
                uinode.cmd.ID == CmdID.CmdNone)
                return;

            if(!cmdModels.ContainsKey(uinode.cmd.ID))
                return;

            // The situation comes from the mapping, so the node's current situation is released,
            // not one passed in by the caller.
            var situation = cmdModels[uinode.cmd.ID];
            var instance = this.LocateInstance(situation);
            if(instance == null)
                return;

            cmdModels.Remove(uinode.cmd.ID);

            --instance.ReferenceCount;

            // Find the final perilog depth
            UIModelInstance another = null;
            // Example: stack [S, T, U] releasing S pushes U then T onto fakeDeath, stripping their
            // lightmaps, then pops S; the loop below pops T then U back, giving [T, U]. When S
            // appears more than once, only its topmost entry is removed.
            while(perilog.Depth > 0 &&
                perilog.Peek() != situation)
            {
                another = LocateInstance(perilog.Peek());
                fakeDeath.Push(another);
                GlobalLightMap.StripOffLightmap(another.ModelRoot);
                perilog.Pop();
            }

            // Reaching the bottom means the situation had no entry; the mapping removal and count
            // decrement above have already happened when this returns.
            if(perilog.Depth <= 0)
            {
                // Never happened.
                LogMan.Crash("Could not find node's corresponding ModelInstance.");
                return;
            }

            // The lightmap is stripped even when other entries keep this instance alive.
            GlobalLightMap.StripOffLightmap(instance.ModelRoot);
            perilog.Pop();

            // Really destruct the model.
            if(instance.ReferenceCount <= 0)
            {
                // Only at a count of zero are the objects destroyed and the instance forgotten, so
                // a later Instantiate for the situation clones afresh.
                if(instance.DataRoot != null)
                    GameObjectUtil.Destroy(instance.DataRoot);
                GameObjectUtil.DestroySceneObject(instance.ModelRoot);
                instances.Remove(situation);
            }

            while(fakeDeath.Count > 0)
            {
                another = fakeDeath.Pop();
                perilog.Push(another.Conf);
                // Lightmaps stripped during the unwind are reapplied as each entry returns to the
                // stack.
                if(!string.IsNullOrEmpty(another.Conf.lightmap_data))
                    GlobalLightMap.ApplyPrefabLightmap(another.Conf.lightmap_data, another.ModelRoot);
            }

            if(instances.Count <= 0)
            {
                Singleton<SceneManager>.Instance.SetMainSceneVisible(true);
                Singleton<StageUnitManager>.Instance.ShowAllUnitAfterTemporialHide();
            }

            // Lights are rebuilt last, for whatever config is now on top.
            lights.SetupLights(perilog);
        }

        /// <summary>
        /// Returns null when the situation has no live instance.
        /// </summary>
        UIModelInstance LocateInstance(UISceneModelSituation situation)
        {
            UIModelInstance instance = null;
            instances.TryGetValue(situation, out instance);
            return instance;
        }
    }
}
