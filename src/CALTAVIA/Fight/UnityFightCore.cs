using UnityEngine;
using Unique;
using Client;
using Client.Character;
using Unique.Cameras;

namespace CALTAVIA.Fight
{
    public class UnityFightCore
    {
        public void Init()
        {
            CALTAVIA.Unity.GameObjectUtil.ShowKeyInfo(null);
        }

        public void Uninit()
        {
        }

        public void Tick(float deltaTime)
        {
#if !UNITY_NO_PHYSICS
            if (StagePausePolicy.Instance.IsTicking(StagePausePolicy.Type.Stage))
                smartCamera.Tick(deltaTime);
#endif
        }

        public void InitOnStart()
        {
            VirtualJoystick.Reset();

            HostPlayerController.SetHostPlayer(PlayerManager.Instance.GetHostPlayer());

            smartCamera.SetCamera(Camera.main);
            smartCamera.Visible = false;
        }

        public void InitAfterBoot()
        {
            HostPlayerController.Init();

            smartCamera.Init();

            stageAudioManager.Init();
        }

        public void OnDrawGizmos()
        {
            SubCasterManager.Instance.OnDrawGizmos();
        }

        private SmartCamera smartCamera = SmartCamera.Instance;

        private StageAudioManager stageAudioManager = StageAudioManager.Instance;
    }

}
