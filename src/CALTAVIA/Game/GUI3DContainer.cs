/*
 * Hosts a 3D scene model inside a GUI window and turns screen taps on it into named click events.
 * LoadScene creates the model under the window node, stores it in the static Instance and moves
 * the smart camera to the pose of cameraTrans; UnloadScene only clears that reference. Awake
 * registers with the shared GUI3DEventManager and maps each button's eventName to its object.
 * OnDestroy undoes that registration and clears the maps. Update raycasts on press and on release
 * and reports hits to the manager, and events from the manager go to a C# callback and then to an
 * optional Lua function. Key-based helpers read from the name map through a cache keyed by name
 * and component type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUI3DContainer : GUI3DObject
    {
        /// <summary>
        /// Awake adds each entry to contents under its eventName, so two buttons with the same
        /// eventName make Dictionary.Add throw.
        /// </summary>
        public List<GUI3DButton> objs = new List<GUI3DButton>();
        public Transform cameraTrans;
        public GUI3DCamera camera3d;

        /// <summary>
        /// LoadScene writes this through an out parameter and UnloadScene clears it; it stays null
        /// if instantiation returns nothing.
        /// </summary>
        public static GUI3DContainer Instance;

        /// <summary>
        /// OnEvent passes the event name to this callback for every event type.
        /// </summary>
        public Action<string> OnClickEvent = null;
        Action<GUI3DEventType, string>  _OnEvent;

        LuaFunction OnClickEventForLua = null;
        LuaTable OnClickLuaTable = null;

        /// <summary>
        /// Maps an event name to its button's GameObject; it is built once in Awake and cleared in
        /// OnDestroy.
        /// </summary>
        Dictionary<string, GameObject>  contents = new Dictionary<string, GameObject>();
        /// <summary>
        /// Maps "key|type full name" to the component GetContent found, null results included.
        /// </summary>
        Dictionary<string, UnityEngine.Object> cache = new Dictionary<string, UnityEngine.Object>();
        
        /// <summary>
        /// Adds the bundle loads for the ServerBattle model situation to the caller's list of
        /// operations.
        /// </summary>
        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.ServerBattle, operations);
        }

        public static void LoadScene(GUIWindow window)
        {
            // The out argument assigns the static Instance directly, so the null check below
            // covers a failed instantiation.
            Singleton<UIAppendedModelMan>.Instance.Instantiate<GUI3DContainer>(window.GetNode(), UISceneModelSituation.ServerBattle, out Instance);

            if (Instance == null)
            {
                LogMan.Warning("GUI3DContainer instance is null");
                return;
            }
            
            // The camera takes the position and rotation of the model's own cameraTrans.
            Instance.SwitchCamera(Instance.cameraTrans);
        }

        public static void UnloadScene()
        {
            // Drops only the static reference and does not destroy the instantiated object.
            Instance = null;
        }

        void Awake()
        {
            // Keeps the delegate in a field so that OnDestroy unregisters the same object it
            // registered here.
            _OnEvent = OnEvent;
            Singleton<GUI3DEventManager>.Instance.RegisterListener(_OnEvent);

            for (int i = 0, iMax = objs.Count; i < iMax; ++i)
            {
                contents.Add(objs[i].eventName, objs[i].gameObject);
            }
        }

        void Update()
        {
            if (VirtualJoystick.ClickBegin())
            {
                Vector3 pos = VirtualJoystick.GetClickPosition();
                // Stores the press position, which the release branch uses to tell a tap from a
                // drag.
                clickDistance = pos;
                
                Ray ray = Unique.Cameras.SmartCamera.Instance.ScreenPointToRay(pos);
                RaycastHit hitInfo;
                // The ray reaches 1000 units against the scene layer mask, and a miss on press
                // reports nothing.
                if (Physics.Raycast(ray, out hitInfo, 1000, Client.LayerConstants.SceneLayerMask))
                {
                    Singleton<GUI3DEventManager>.Instance.OnClickDown(hitInfo.collider.gameObject);
                }
            }
            else if (VirtualJoystick.ClickEnd() || VirtualJoystick.ClickCanceled())
            {
                Vector3 pos = VirtualJoystick.GetClickPosition();

                // For a press at (100,100), a release at (160,180) is exactly 100 away and counts
                // as a click, while (170,180) is about 106 away and is reported as a release on
                // nothing.
                float dis = (pos - clickDistance).magnitude;
                if (dis <= 100)
                {
                    Ray ray = Unique.Cameras.SmartCamera.Instance.ScreenPointToRay(pos);
                    RaycastHit hitInfo;
                    if (Physics.Raycast(ray, out hitInfo, 1000, Client.LayerConstants.SceneLayerMask))
                    {
                        Singleton<GUI3DEventManager>.Instance.OnClickUp(hitInfo.collider.gameObject);
                    }
                    else
                    {
                        // A release that hits nothing still reaches the manager, with a null
                        // object.
                        Singleton<GUI3DEventManager>.Instance.OnClickUp(null);
                    }
                }
                else
                {
                    Singleton<GUI3DEventManager>.Instance.OnClickUp(null);
                }
            }
        }

        void OnDestroy()
        {
            Singleton<GUI3DEventManager>.Instance.UnregisterListener(_OnEvent);
            _OnEvent            = null;
            // Clearing both maps means key lookups return null if anything still calls them after
            // destruction.
            contents.Clear();
            cache.Clear();
            
            OnClickEvent        = null;
            OnClickEventForLua  = null;
        }
        
        //-------------------------- GUI Event

        public void ResetCamera()
        {
            if (camera3d != null)
            {
                camera3d.ResetCamera();
            }
        }    
        
        /// <summary>
        /// The table is optional; when it is set, OnEvent passes it as the second argument to func.
        /// </summary>
        public void RegisterLuaEvent(LuaTable table, LuaFunction func)
        {
            OnClickLuaTable = table;
            OnClickEventForLua = func;
        }

        /// <summary>
        /// Searches the named object and its children for a TextMesh, and an unknown key or a
        /// missing component is ignored.
        /// </summary>
        public void Set3DText(string key, string text)
        {
            TextMesh textMesh = GetContent<TextMesh>(key);
            if (textMesh != null)
            {
                textMesh.text = text;
            }
        }

        public void SetButtonEnable(string key, bool enable)
        {
            var button = GetContent<GUI3DButton>(key);
            if (button != null)
            {
                button.SetClickEnable(enable);
            }
        }
        
        public void SetButtonEffectEnable(string key, bool enable)
        {
            var button = GetContent<GUI3DButton>(key);
            if (button != null)
            {
                button.EnableEffect(enable);
            }
        }

        
        public GameObject GetObject(string key)
        {
            // Unknown keys give null rather than throwing KeyNotFoundException.
            if (!contents.ContainsKey(key))
            {
                return null;
            }
            return contents[key];
        }
        
        public Transform GetTransform(string key)
        {
            if (!contents.ContainsKey(key))
            {
                return null;
            }
            
            GameObject go = contents[key];
            // The Unity null check also catches an object that was stored and later destroyed.
            if (go == null)
            {
                return null;
            }

            return go.transform;
        }
        
        /// <summary>
        /// The event type is ignored, and the C# callback always runs before the Lua function.
        /// </summary>
        private void OnEvent(GUI3DEventType eventType, string eventName)
        {
            if (OnClickEvent != null)
            {
                OnClickEvent(eventName);
            }
            
            if (OnClickEventForLua != null)
            {
                if (OnClickLuaTable == null)
                {
                    OnClickEventForLua.Call(eventName);
                }
                else
                {
                    OnClickEventForLua.Call(eventName, OnClickLuaTable);
                }
            }
        }
        
        /// <summary>
        /// Looks up a component under the named object and memoizes it per key and component type.
        /// </summary>
        T GetContent<T>(string key) where T : UnityEngine.Object
        {
            // An unknown key returns null without adding an entry to the cache.
            if (!contents.ContainsKey(key))
            {
                return default(T);
            }
            
            T t = default(T);
            // For example, key "start" with TextMesh gives "start|UnityEngine.TextMesh", so
            // different component types under one key are cached apart.
            string cacheKey = key + "|" + typeof(T).FullName;
            if (cache.ContainsKey(cacheKey))
            {
                t = cache[cacheKey] as T;
            }
            else
            {
                GameObject go = contents[key];
                t = go.GetComponentInChildren<T>();
                // A null result is cached too, so later calls for the same key and type return
                // null without searching again.
                cache.Add(cacheKey, t);
            }
            return t;
        }

        void SwitchCamera(Transform t)
        {
            Unique.Cameras.SmartCamera.Instance.Stay();
            Unique.Cameras.SmartCamera.Instance.SetPosition(t.position);
            Unique.Cameras.SmartCamera.Instance.SetRotation(t.rotation);
        }

        /// <summary>
        /// Holds the screen position of the last press, in spite of its name.
        /// </summary>
        Vector3 clickDistance;
    }
}
