/*
 * Plays a show-up sound for a UIList. Update plays it once after frameCount frames since the
 * component was enabled, while OnListSetData plays it at once for a positive count and ends the
 * frame countdown. OnEnable resets the counter and flag so the countdown restarts on each enable.
 * Nothing plays while sound effects are turned off in SettingsMan.
 */
using Unique;
using Unique.Audio;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 用来控制挂载在UIList上的声音播放。
    /// </summary>
    [RequireComponent(typeof(CALTAVIA.Unity.UIList))]
    public class UIListSoundShowUp : MonoBehaviour
    {
        /// <summary>
        /// 需要使用帧数计数来判断视图初始化完毕。
        /// </summary>
        [SerializeField]
        private int frameCount;

        /// <summary>
        /// 出现声音名称。
        /// </summary>
        [SerializeField] 
        private string soundName;

        /// <summary>
        /// 当前帧计数。
        /// </summary>
        private int frameCounted;

        /// <summary>
        /// 是否已经出现。
        /// </summary>
        private bool hasShownUp;

        /// <summary>
        /// 组件使能之后，重置状态。
        /// </summary>
        private void OnEnable()
        {
            frameCounted = 0;
            hasShownUp = false;
        }

        /// <summary>
        /// 统计帧数，超过某个上限播放出现声音。
        /// </summary>
        private void Update()
        {
            if (hasShownUp)
            {
            }
            else if (++frameCounted >= frameCount)
            {
                ShowUpBlast();
                hasShownUp = true;
            }
        }

        /// <summary>
        /// UIList数据状态来判断视图初始化完成。
        /// </summary>
        /// <param name="count">当前数据项计数</param>
        private void OnListSetData(int count)
        {
            // A zero or negative count plays nothing and leaves the frame countdown running.
            if (count <= 0)
            {
                return;
            }
            hasShownUp = true;
            ShowUpBlast();
        }

        /// <summary>
        /// 根据设置开关来播放声音。
        /// </summary>
        private void ShowUpBlast()
        {
            if (Bean<SettingsMan>.Instance.SoundEffectEnabled)
            {
                AudioEngine.Play2DSound(soundName);
            }
        }
    }
}
