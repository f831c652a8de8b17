/*
 * Shows one icon slot for a group of buffs: the icon of the buff with the largest total time, the
 * group size when it is above one, and the elapsed share of that buff's time on a slider. The last
 * sprite and count are remembered so widgets are reset only when they change.
 */
using UnityEngine;
using CALTAVIA.Fight;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightBuffIcon : MonoBehaviour
    {
        public UISprite spIcon;
        public UILabel lbCount;
        public UISlider sldCountdown;

        private string _lastSprite = "";
        private int _lastCount = -1;

        /// <summary>
        /// Returns false and leaves visibility as it was when no buff has a positive total time or
        /// the chosen buff's icon is turned off, and the caller then reuses the slot.
        /// </summary>
        public bool Show(List<Buff> buffList)
        {
            Buff longestTimeBuff = null;
            float maxTime = 0.0f;

            for (int i = 0; i < buffList.Count; ++i)
            {
                Buff buff = buffList[i];
                // The comparison is strict, so buffs with zero or negative total time are never
                // chosen and ties keep the earliest.
                if (maxTime < buff.TotalTime)
                {
                    maxTime = buff.TotalTime;
                    longestTimeBuff = buff;
                }
            }
            if (longestTimeBuff == null)
                return false;

            BuffData buffData = longestTimeBuff.BuffData;

            if (!buffData.conf.icon_visable)
                return false;

            if (_lastCount != buffList.Count)
            {
                if (buffList.Count > 1)
                {
                    lbCount.SetTextEx(buffList.Count);
                }
                else
                {
                    lbCount.SetTextEx("");
                }

                _lastCount = buffList.Count;
            }

            // A total time of 0 or less, or above 9999999, counts as no countdown and leaves the
            // slider at 0. Otherwise 4 of 10 remaining gives 0.6.
            float remainTimeMS = longestTimeBuff.TotalTime <= 0.0f || longestTimeBuff.TotalTime > 9999999.0f ? 1.0f : longestTimeBuff.RemainTime / longestTimeBuff.TotalTime;
            sldCountdown.value = 1.0f - remainTimeMS;

            if (buffData.conf != null && _lastSprite != buffData.conf.icon_path)
            {
                spIcon.SetSpriteEx(buffData.conf.icon_path);
                spIcon.depth = 0;
                _lastSprite = buffData.conf.icon_path;
            }

            gameObject.SetActiveEx(true);

            return true;
        }

        public void Hide()
        {
            gameObject.SetActiveEx(false);
        }
    }
}
