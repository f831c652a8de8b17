/*
 * Drives three scene lights, fog, ambient colours and the camera background from a
 * LightRenderMetadata preset, either at once or as a tween. A tween time near zero writes every
 * value straight into the lights, RenderSettings and the camera. Otherwise the targets are copied
 * into finalLightRender, and Tick, called each frame, moves the live values toward them until the
 * blend factor passes 1. curLightRender only holds the values written on the latest tick. Ready is
 * true only when lights are enabled and no tween is running.
 */
using Metadata;
using UnityEngine;
using UnityEngine.Rendering;
using CALTAVIA;
using Unique.Cameras;

namespace CALTAVIA.Fight
{
    public class GlobalSceneLight
    {
        /// <summary>
        /// Target or interim state of one light; eularAngles holds Euler degrees, matching
        /// Transform.eulerAngles.
        /// </summary>
        private class LightState
        {
            public Vector3 eularAngles = Vector3.zero;
            public Color color = Color.white;
            public float intensity = 0.5f;
        }

        /// <summary>
        /// Fog settings plus the three Trilight ambient colours, which are tweened together with
        /// the fog.
        /// </summary>
        private class FogState
        {
            public bool fog = true;
            public Color color = Color.white;
            public FogMode mode = FogMode.Linear;
            public float density = 0.035f;
            public float linearStart = 15;
            public float linearEnd = 30;
            public Color skyColor = Color.gray;
            public Color equatorColor = Color.gray;
            public Color groundColor = Color.gray;
        }

        /// <summary>
        /// One full preset: three lights, fog with ambient colours, and the camera background
        /// colour.
        /// </summary>
        private class LightRenderState
        {
            public LightState characterLight = new LightState();
            public LightState waterLight = new LightState();
            public LightState dynamicObjectLight = new LightState();

            public FogState fogRender = new FogState();
            public Color cameraBackgroundColor = Color.white;
        }
        
        /// <summary>
        /// Each tick blends from the live scene values, not from a stored start, so this object
        /// only keeps the last blended result.
        /// </summary>
        private readonly LightRenderState curLightRender = new LightRenderState();
        /// <summary>
        /// Filled by _SetLightRenderSmooth and read by every Tick until the tween ends.
        /// </summary>
        private readonly LightRenderState finalLightRender = new LightRenderState(); //目标、最终光照渲染
        
        private readonly SceneLights lights = new SceneLights();
        /// <summary>
        /// Starts false, so Ready stays false until SetLightEnable(true) is called.
        /// </summary>
        private bool lightEnable;
        
        /// <summary>
        /// Blend factor passed to Mathf.Lerp; it starts each tween at 0 and grows by deltaTime /
        /// tweenTime on every Tick.
        /// </summary>
        private float lerp = 1.0f;
        private float tweenTime = 0.1f; //变化时间
        /// <summary>
        /// True from _SetLightRenderSmooth until Tick sees lerp above 1 or Stop is called; Tick
        /// does nothing while it is false.
        /// </summary>
        private bool lerping;

        public void Create()
        {
            lights.Create();
        }

        /// <summary>
        /// Because each tick blends from the values already on the lights, the motion slows as it
        /// nears the target. Once lerp reaches 1, Mathf.Lerp clamps the factor and the targets are
        /// written exactly.
        /// </summary>
        public void Tick(float deltaTime)
        {
            //判断插值是否完成
            if (!lerping || lights == null)
                return;
            
            // The light slots of SceneLights and the two state objects are passed by ref; a
            // missing light is skipped inside _TickLight.
            _TickLight(ref lights.characterLight, ref finalLightRender.characterLight, ref curLightRender.characterLight, lerp);
            _TickLight(ref lights.waterLight, ref finalLightRender.waterLight, ref curLightRender.waterLight, lerp);
            _TickLight(ref lights.dynamicObjectLight, 
                ref finalLightRender.dynamicObjectLight, ref curLightRender.dynamicObjectLight, lerp);
            
            _TickFog(lerp);

            // The check comes before the increment, so the tick that runs with lerp above 1 still
            // writes the targets before the tween ends. Example: tweenTime 0.5 and deltaTime 0.1
            // give lerp 0, 0.2, 0.4 and so on. The first tick with lerp above 1 writes the targets
            // with the factor clamped to 1 and clears lerping.
            if (lerp > 1.0f)
                lerping = false;
            lerp += deltaTime / tweenTime;
        }

        /// <summary>
        /// Tween times below 0.00001, including the default 0, apply the preset in one step; longer
        /// times start a tween that Tick carries out.
        /// </summary>
        public void SetLightRender(LightRenderMetadata lr, float tweenTime = 0.0f)
        {
            if (tweenTime < 0.00001f)
                _SetLightRenderImediate(lr);
            else
                _SetLightRenderSmooth(lr, tweenTime);
        }

        /// <summary>
        /// Only records targets and resets the tween factor; nothing visible changes until the
        /// following Tick calls.
        /// </summary>
        void _SetLightRenderSmooth(LightRenderMetadata lr, float tweenTime)
        {
            // A null preset is logged and leaves any running tween as it was.
            if (lr == null)
            {
                LogMan.Crash("Error: Light Render Metadata is null!");
                return;
            }

            lerping = true;
            lerp = 0.0f;
            this.tweenTime = tweenTime;

            finalLightRender.characterLight.eularAngles = lr.CharacterLightEularAngles;
            finalLightRender.characterLight.color = lr.CharacterLightColor;
            finalLightRender.characterLight.intensity = lr.CharacterLightIntensity;
            finalLightRender.waterLight.eularAngles = lr.WaterLightEularAngles;
            finalLightRender.waterLight.color = lr.WaterLightColor;
            finalLightRender.waterLight.intensity = lr.WaterLightIntensity;
            finalLightRender.dynamicObjectLight.eularAngles = lr.DynamicObjectLightEularAngles;
            finalLightRender.dynamicObjectLight.color = lr.DynamicObjectLightColor;
            finalLightRender.dynamicObjectLight.intensity = lr.DynamicObjectLightIntensity;
            
            finalLightRender.fogRender.fog = lr.Fog;
            finalLightRender.fogRender.color = lr.FogColor;
            // FogModeID is cast directly, so its number is read as a member of Unity's FogMode
            // enum.
            finalLightRender.fogRender.mode = (FogMode)lr.FogModeID;
            finalLightRender.fogRender.density = lr.FogDensity;
            finalLightRender.fogRender.linearStart = lr.LinearFogStart;
            finalLightRender.fogRender.linearEnd = lr.LinearFogEnd;
            finalLightRender.fogRender.skyColor = lr.SkyColor;
            finalLightRender.fogRender.equatorColor = lr.EquatorColor;
            finalLightRender.fogRender.groundColor = lr.GroundColor;
            finalLightRender.cameraBackgroundColor = lr.CameraBackgroundColor;
        }

        /// <summary>
        /// Writes the preset to each light that exists, to the RenderSettings fog and ambient
        /// values, and to the camera background in one step; lerping is left unchanged.
        /// </summary>
        void _SetLightRenderImediate(LightRenderMetadata lr)
        {
            if (lr == null)
            {
                LogMan.Crash("Error: Light Render Metadata is null!");
                return;
            }
            
            if (lights.characterLight != null)
            {
                lights.characterLight.transform.eulerAngles = lr.CharacterLightEularAngles;
                lights.characterLight.color = lr.CharacterLightColor;
                lights.characterLight.intensity = lr.CharacterLightIntensity;
            }
            if (lights.waterLight != null)
            {
                lights.waterLight.transform.eulerAngles = lr.WaterLightEularAngles;
                lights.waterLight.color = lr.WaterLightColor;
                lights.waterLight.intensity = lr.WaterLightIntensity;
            }
            if (lights.dynamicObjectLight != null)
            {
                lights.dynamicObjectLight.transform.eulerAngles = lr.DynamicObjectLightEularAngles;
                lights.dynamicObjectLight.color = lr.DynamicObjectLightColor;
                lights.dynamicObjectLight.intensity = lr.DynamicObjectLightIntensity;
            }

            RenderSettings.fog = lr.Fog;
            RenderSettings.fogColor = lr.FogColor;
            RenderSettings.fogMode = (FogMode)lr.FogModeID;
            RenderSettings.fogDensity = lr.FogDensity;
            RenderSettings.fogStartDistance = lr.LinearFogStart;
            RenderSettings.fogEndDistance = lr.LinearFogEnd;

            // Trilight mode makes Unity light the scene with the sky, equator and ground colours
            // set below.
            RenderSettings.ambientMode = AmbientMode.Trilight;
            RenderSettings.ambientSkyColor = lr.SkyColor;
            RenderSettings.ambientEquatorColor = lr.EquatorColor;
            RenderSettings.ambientGroundColor = lr.GroundColor;
           _SetCameraBackground(lr.CameraBackgroundColor);
        }

        public void Stop()
        {
            lerping = false;
        }

        /// <summary>
        /// Blends each component of rotation, colour and intensity from the light's current value
        /// toward the target using factor lerptime, stores the result in templight and writes it
        /// back to the light. Example: intensity 0.5, target 1.0 and lerptime 0.2 give 0.6 on that
        /// tick.
        /// </summary>
        private void _TickLight(ref Light originlight, ref LightState finallight,
            ref LightState templight, float lerptime)
        {
            if (originlight == null)
                return;
            templight.eularAngles.x = Mathf.Lerp(originlight.transform.eulerAngles.x, finallight.eularAngles.x, lerptime);
            templight.eularAngles.y = Mathf.Lerp(originlight.transform.eulerAngles.y, finallight.eularAngles.y, lerptime);
            templight.eularAngles.z = Mathf.Lerp(originlight.transform.eulerAngles.z, finallight.eularAngles.z, lerptime);
            templight.color.r = Mathf.Lerp(originlight.color.r, finallight.color.r, lerptime);
            templight.color.g = Mathf.Lerp(originlight.color.g, finallight.color.g, lerptime);
            templight.color.b = Mathf.Lerp(originlight.color.b, finallight.color.b, lerptime);
            templight.color.a = Mathf.Lerp(originlight.color.a, finallight.color.a, lerptime);
            templight.intensity = Mathf.Lerp(originlight.intensity, finallight.intensity, lerptime);

            originlight.transform.eulerAngles = templight.eularAngles;
            originlight.color = templight.color;
            originlight.intensity = templight.intensity;
        }

        /// <summary>
        /// Fog on/off and the fog mode switch to the target on the first tick; density, distances
        /// and colours blend from their current RenderSettings values.
        /// </summary>
        private void _TickFog(float lerptime)
        {
            RenderSettings.fog = finalLightRender.fogRender.fog;
            RenderSettings.fogMode = finalLightRender.fogRender.mode;
            RenderSettings.fogDensity = Mathf.Lerp(RenderSettings.fogDensity, finalLightRender.fogRender.density, lerptime);
            RenderSettings.fogStartDistance = Mathf.Lerp(RenderSettings.fogStartDistance, finalLightRender.fogRender.linearStart, lerptime);
            RenderSettings.fogEndDistance = Mathf.Lerp(RenderSettings.fogEndDistance, finalLightRender.fogRender.linearEnd, lerptime);
            
            curLightRender.fogRender.color = Color.Lerp(RenderSettings.fogColor, finalLightRender.fogRender.color, lerptime);
            RenderSettings.fogColor = curLightRender.fogRender.color;
           
            // Reads from and writes to the same camera, because _GetCameraBackground and
            // _SetCameraBackground choose the camera in the same order.
            curLightRender.cameraBackgroundColor = Color.Lerp(_GetCameraBackground(), finalLightRender.cameraBackgroundColor, lerptime);
           _SetCameraBackground(curLightRender.cameraBackgroundColor);
            
            curLightRender.fogRender.skyColor = Color.Lerp(RenderSettings.ambientSkyColor, finalLightRender.fogRender.skyColor, lerptime);
            curLightRender.fogRender.equatorColor = Color.Lerp(RenderSettings.ambientEquatorColor, finalLightRender.fogRender.equatorColor, lerptime);
            curLightRender.fogRender.groundColor = Color.Lerp(RenderSettings.ambientGroundColor, finalLightRender.fogRender.groundColor, lerptime);
            RenderSettings.ambientSkyColor = curLightRender.fogRender.skyColor;
            RenderSettings.ambientEquatorColor = curLightRender.fogRender.equatorColor;
            RenderSettings.ambientGroundColor = curLightRender.fogRender.groundColor;
        }

        /// <summary>
        /// Stores the flag for Ready and passes it to the SceneLights holder.
        /// </summary>
        public void SetLightEnable(bool enable)
        {
            lightEnable = enable;
            lights.SetLightEnable(enable);
        }

        /// <summary>
        /// SmartCamera.Instance takes priority, and Camera.main is used only when it is null.
        /// </summary>
        private void _SetCameraBackground(Color bgcolor)
        {
            if (SmartCamera.Instance != null)
                SmartCamera.Instance.BackgroundColor = bgcolor;
            else
                Camera.main.backgroundColor = bgcolor;
        }

        private Color _GetCameraBackground()
        {
            if (SmartCamera.Instance != null)
                return SmartCamera.Instance.BackgroundColor;
            return Camera.main.backgroundColor;
        }
        
        /// <summary>
        /// True only after SetLightEnable(true), and only while no tween is in progress.
        /// </summary>
        public bool Ready()
        {
            return lightEnable && !lerping;
        }

        public Light UIModelLight
        {
            get { return lights.uiModelLight; }
            set { }
        }

        public Light CharacterLight
        {
            get { return lights.characterLight; }
        }
    }
}
