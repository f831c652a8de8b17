/*
 * Scope object, suited to a using block, that sets the character preloader's prefab quality on
 * construction and optionally locks it. Dispose unlocks it if it was locked and restores the
 * quality that was read before the change.
 */
using System;
using CALTAVIA;

namespace Client.Character
{
    public class PreloadPrefabQualityScope : IDisposable
    {
        public PrefabQuality Quality { get; private set; }

        private PrefabQuality _preQuality;
        private bool _lockQuality;

        public PreloadPrefabQualityScope(PrefabQuality quality, bool lockQuality = false)
        {
            _preQuality = CharacterPreloader.GetPrefabQuality();

            Quality = quality;
            _lockQuality = lockQuality;

            CharacterPreloader.SetPrefabQuality(quality);
            if (_lockQuality)
                CharacterPreloader.LockPrefabQuality();
        }

        public void Dispose()
        {
            if (_lockQuality)
                CharacterPreloader.UnLockPrefabQuality();

            CharacterPreloader.SetPrefabQuality(_preQuality);
        }
    }
}
