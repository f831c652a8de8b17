/*
 * Plays the 2D sound named by soundName when the object is clicked, but only while the component
 * is enabled and sound effects are on in settings.
 */
using CALTAVIA.Unity;
using Unique;
using Unique.Audio;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 配合UIButtonSound组件使用。<br/>动态设置名字
    /// </summary>
    public class UIButtonSound : MonoBehaviour
    {
        /// <summary>
        /// 动态设置名字
        /// </summary>
        public string soundName;

        protected void OnClick()
        {
            if( base.enabled && Bean<SettingsMan>.Instance.SoundEffectEnabled )
            {
                AudioEngine.Play2DSound(soundName);
            }
        }
    }
}
