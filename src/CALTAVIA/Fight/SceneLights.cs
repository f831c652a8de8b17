/*
 * Finds or creates four named directional lights, each with a culling mask limited to one group of
 * layers: characters, dynamic objects, water and UI models. Create fills a field only while it is
 * still null, so a repeat call changes nothing for lights already set. SetLightEnable switches the
 * first three lights together and leaves the UI model light as it is.
 */
using UnityEngine;
using Client;

namespace CALTAVIA.Fight
{
    public class SceneLights
    {
        public void Create()
        {
            if (characterLight == null)
            {
                characterLight = _CreateOrFind<Light>("Character Light");
                if (characterLight != null)
                {
                    // GetMask ORs the named layers' bits. Adding 1 sets bit 0, Unity's Default
                    // layer, so default-layer objects are lit too, as long as bit 0 is not already
                    // among them.
                    int mask = LayerMask.GetMask("OnlyCastScene", "Hero", "NPC", "Monster", "MainHero") + 1;
                    characterLight.cullingMask = mask;
                    characterLight.type = LightType.Directional;
                }
            }

            if (dynamicObjectLight == null)
            {
                dynamicObjectLight = _CreateOrFind<Light>("Dynamic Object Light");
                if (dynamicObjectLight != null)
                {
                    int mask = LayerMask.GetMask("DynamicObject");
                    dynamicObjectLight.cullingMask = mask;
                    dynamicObjectLight.type = LightType.Directional;
                }
            }

            if (waterLight == null)
            {
                waterLight = _CreateOrFind<Light>("Water Light");
                if (waterLight != null)
                {
                    int mask = Client.LayerConstants.WaterLayerMask;
                    waterLight.cullingMask = mask;
                    waterLight.type = LightType.Directional;
                }
            }

            if (uiModelLight == null)
            {
                uiModelLight = _CreateOrFind<Light>("UI Model Light");
                if (uiModelLight != null)
                {
                    uiModelLight.cullingMask = Client.LayerConstants.UIModelLayerMask;
                    uiModelLight.type = LightType.Directional;
                    // Only the UI model light gets a fixed intensity and angle; the others keep
                    // whatever the found or new object already has.
                    uiModelLight.intensity = 0.5f;
                    uiModelLight.transform.localEulerAngles = new Vector3(45f, 165f, 0);
                }
            }
        }

        public void SetLightEnable(bool enable)
        {
            Unique.ExtendedBehaviour.SetEnabledEx(characterLight, enable);
            Unique.ExtendedBehaviour.SetEnabledEx(dynamicObjectLight, enable);
            Unique.ExtendedBehaviour.SetEnabledEx(waterLight, enable);
        }

        private T _CreateOrFind<T>(string name) where T : Component
        {
            // An empty name returns null, and the callers' null checks then leave the field unset.
            if (string.IsNullOrEmpty(name)) return null;

            T t;

            // GameObject.Find returns only active objects, so an inactive object with this name is
            // not reused and a second one is created.
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                go = new GameObject(name);
                t = go.AddComponent<T>();
            }
            else
            {
                t = go.GetComponent<T>();
                if (t == null)
                {
                    t = go.AddComponent<T>();
                }
            }
            return t;
        }

        public Light characterLight;
        public Light waterLight;
        public Light dynamicObjectLight;
        public Light uiModelLight;
    }
}
