/*
 * Tracks each GFX instance created through it. Tick advances every effect, then destroys and
 * removes those whose IsDisapper is true. HideCurrentGFXs pauses and hides all current effects and
 * records them in a reserve list. ResumeHideGFXs reactivates and resumes that list in order, then
 * empties it.
 */
using System.Collections.Generic;
using CALTAVIA;
using Unique;
using UnityEngine;

namespace Unique {
    public class GFXManager : Singleton<GFXManager> {
        private readonly List<GFX> _GFXs = new List<GFX>();
		private readonly List<GFX> _removeGFXs = new List<GFX>();

        private readonly List<GFX> _reserveGFXs = new List<GFX>();


        public List<GFX> GFXs {
            get { return _GFXs; }
        }

        public GFX CreateGFX(Model model, ResourceGameObjectTag tag) {
            GFX gfx = new GFX(model, tag);
            _GFXs.Add(gfx);
            return gfx;
        }

        /// <summary>
        /// A null argument is ignored.
        /// </summary>
        public void DestroyGFX(GFX gfx) {
            if (gfx != null) {
                gfx.Destroy();
                _GFXs.Remove(gfx);
            }
        }

        public void DestroyAllGFX() {
            for (int i = 0; i < _GFXs.Count; i++) {
                _GFXs[i].Destroy();
            }

            _GFXs.Clear();
        }

        /// <summary>
        /// Removal waits for a second loop, because removing inside the index loop would skip the
        /// next element.
        /// </summary>
        public void Tick(float deltaTime) {
            _removeGFXs.Clear();
            for (int i = 0; i < _GFXs.Count; i++) {
                var gfx = _GFXs[i];
                gfx.Tick(deltaTime);
                if (gfx.IsDisapper()) {
                    gfx.Destroy();
					_removeGFXs.Add(gfx);
                }
            }

			for (int i = 0; i < _removeGFXs.Count; i++) {
				_GFXs.Remove (_removeGFXs[i]);
			}
			_removeGFXs.Clear ();
        }

        /// <summary>
        /// Hidden effects stay in _GFXs. A second call before resuming adds each of them to the
        /// reserve list again, so ResumeHideGFXs then calls SetActive and Resume on them twice.
        /// </summary>
        public void HideCurrentGFXs() {
            for (int x = 0; x < _GFXs.Count; x++) {
                var gfx = _GFXs[x];
                gfx.Pause();
                gfx.SetActive(false);
                _reserveGFXs.Add(_GFXs[x]);
            }
        }

        public void ResumeHideGFXs() {
            while (_reserveGFXs.Count > 0) {
                var gfx = _reserveGFXs[0];
                gfx.SetActive(true);
                gfx.Resume();
                _reserveGFXs.RemoveAt(0);
            }
        }
    }
}
