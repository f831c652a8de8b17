/*
 * Enables a subscriber script only while a renderer beneath it is seen by a camera. Subscribe puts
 * a notifier on the first renderer found under the subscriber, inactive ones included, and sets
 * the subscriber's starting state from isVisible. When no renderer exists, it logs the hierarchy
 * path instead. The notifier's visibility callbacks then switch subscriber.enabled on and off.
 */
using UnityEngine;

namespace Unique.Scripts
{
    [RequireComponent(typeof(Renderer))]
    internal class MBVisibleNotifier : MonoBehaviour
    {
        private MonoBehaviour _subscriber;

        public static void Subscribe(MonoBehaviour subscriber)
        {
            var renderer = subscriber.GetComponentInChildren<Renderer>(true);
            if (null != renderer)
            {
                // Each call adds a new notifier, so subscribing twice puts two on the same
                // renderer.
                var vn = renderer.gameObject.AddComponent<MBVisibleNotifier>();
                vn._subscriber = subscriber;
                subscriber.enabled = renderer.isVisible;
            }
            else
            {
                CALTAVIA.LogMan.Error(string.Format("No renderer found under subscriber script: {0}",
                    NGUITools.GetHierarchy(subscriber.gameObject)));
            }
        }

        private void OnBecameVisible()
        {
            // The Unity null check also covers a subscriber that has since been destroyed.
            if (this._subscriber != null)
                this._subscriber.enabled = true;
        }

        private void OnBecameInvisible()
        {
            if (this._subscriber != null)
                this._subscriber.enabled = false;
        }
    }
}
