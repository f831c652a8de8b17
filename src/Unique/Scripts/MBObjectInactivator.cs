/*
 * Deactivates its own GameObject inactivateDelay seconds after each time the component is enabled,
 * using a delayed Invoke.
 */
using UnityEngine;

namespace Unique.Scripts
{
    internal class MBObjectInactivator : MonoBehaviour
    {
        public float inactivateDelay = 1f;

        private void OnEnable()
        {
            Invoke("_InactivateObject", inactivateDelay);
        }

        private void _InactivateObject()
        {
            gameObject.SetActive(false);
        }
    }
}
