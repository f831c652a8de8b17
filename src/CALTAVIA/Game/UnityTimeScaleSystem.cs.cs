/*
 * Sets Unity's global Time.timeScale from three inputs: a pause flag, a game factor and a debug
 * factor. Each setter returns early when the value is unchanged and otherwise recomputes the
 * scale. Game-scale changes are guarded by version serials, so only the holder of the most recent
 * serial can set the game factor.
 */
using CALTAVIA.Fight;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class UnityTimeScaleSystem : Singleton<UnityTimeScaleSystem>, ITimeScaleSystem
    {
        private float debugFactor = 1;

        private float gameFactor = 1;

        private int gameScaleVersion;

        private bool pause;

        public void SetPause(bool pause)
        {
            if (this.pause == pause)
            {
                return;
            }

            this.pause = pause;
            UpdateSystemTimeScale();
        }

        public void SetDebugTimeScale(float scale)
        {
            if (debugFactor == scale)
            {
                return;
            }

            debugFactor = scale;
            UpdateSystemTimeScale();
        }

        public TimeScaleManager.Serial NewGameScaleSerial()
        {
            // Each new serial bumps the version, which makes every earlier serial stale.
            return new TimeScaleManager.Serial(++gameScaleVersion);
        }

        public void SetGameTimeScale(TimeScaleManager.Serial serial, float scale)
        {
            // A call with a stale serial is ignored. For example, after serials 1 and 2 are handed
            // out, only serial 2 can change the factor.
            if (serial.version != gameScaleVersion || scale == gameFactor)
            {
                return;
            }

            gameFactor = scale;
            UpdateSystemTimeScale();
        }

        public void ClearGameTimeScale()
        {
            // When the factor is already 1, the version is not bumped and existing serials stay
            // valid.
            if (gameFactor == 1)
            {
                return;
            }

            // Bumping the version here stops any current serial holder from setting the factor
            // again.
            NewGameScaleSerial();
            gameFactor = 1;
            UpdateSystemTimeScale();
        }

        public float timeScale
        {
            get
            {
                return Time.timeScale;
            }
        }

        private void UpdateSystemTimeScale()
        {
            // Pause forces 0. Otherwise the two factors multiply, so a game factor of 2 and a
            // debug factor of 3 give 6 before the 0 and 100 bounds are applied.
            var scale = pause ? 0f : gameFactor * debugFactor;
            scale = FFMathf.Clamp(scale, 0f, 100f);
            Time.timeScale = scale;
        }
    }
}
