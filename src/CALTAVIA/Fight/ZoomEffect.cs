/*
 * Drives the fight camera through one zoom. On start it sorts the key frames with
 * ZoomKeyFrame.Compare and zooms with the first one; once zoom-in plus stay time has passed it
 * turns the camera to zoom out; on finish it exits the zoom. Only the first frame after sorting is
 * used.
 */
namespace CALTAVIA.Fight
{
    using System;

    public class ZoomEffect : Effect
    {
        private ZoomEffectData data;
        private ZoomKeyFrame _zoomData;
        private bool _zoomingOut = false;

        protected override void _OnInit(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = true)
        {
            this.data = data as ZoomEffectData;
        }

        /// <summary>
        /// Clears the per-run frame and zoom-out flag so a recycled instance starts fresh.
        /// </summary>
        public override void OnPreRecycle()
        {
            _zoomData = null;
            _zoomingOut = false;

            base.OnPreRecycle();
        }

        public override void OnStateStart()
        {
            // Sorts the frame list in place on the data object itself.
            data.frames.Sort(ZoomKeyFrame.Compare);
            if (data.frames.Count > 0)
            {
                _zoomData = data.frames[0];
            }

            if (_zoomData != null)
            {
                FightCameraManager.Instance.Zoom(_zoomData, _caster as Client.Character.Character);
            }
        }

        public override bool OnStateTick(float deltaTime)
        {
            if (_zoomData != null && !_zoomingOut)
            {
                // With zoom-in 0.5 and stay 1, the switch happens on the first tick past 1.5; the
                // flag keeps it from firing again.
                if (CurrentTime > _zoomData.ZoomInTime + _zoomData.StayTime)
                {
                    _zoomingOut = true;
                    FightCameraManager.Instance.ChangeZoomDirection(_zoomData.ZoomOutTime);
                }
            }

            return true;
        }

        public override void OnStateFinish(bool interrupt)
        {
            // Called even when there were no frames and no zoom was started.
            FightCameraManager.Instance.ZoomExit();
        }
    }
}
