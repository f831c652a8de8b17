/*
 * Gathers the particle systems, line and trail renderers, bone linkers and particle scalers on
 * this object and all its children, inactive ones included, so other code can read the arrays
 * without searching again. Init runs from Awake but may be called earlier. After the first run the
 * _inited flag makes later calls return without rescanning, so components added afterwards are not
 * picked up.
 */
using UnityEngine;

namespace Unique.Scripts.GFX
{
    public class MBGFXComponentCache : MonoBehaviour
    {
        public ParticleSystem[] ParticleSystems;
        public LineRenderer[] LineRenderers;
        public TrailRenderer[] TrailRenderers;

        public MBBoneLinker[] Bonelinkers;
        public MBParticleScaler[] ParticleScalers;

        void Awake()
        {
            Init();
        }

        private  bool _inited = false;
        public void Init()
        {
            if (_inited)
                return;
            ParticleSystems = gameObject.GetComponentsInChildren<ParticleSystem>(true);
            LineRenderers = gameObject.GetComponentsInChildren<LineRenderer>(true);
            TrailRenderers = gameObject.GetComponentsInChildren<TrailRenderer>(true);

            Bonelinkers = gameObject.GetComponentsInChildren<MBBoneLinker>(true);
            ParticleScalers = gameObject.GetComponentsInChildren<MBParticleScaler>(true);

            _inited = true;
        }
    }
}
