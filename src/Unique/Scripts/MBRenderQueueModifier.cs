/*
 * Overrides the render queue of this renderer's materials, pairing material i with renderQueues[i]
 * and stopping at the shorter array. Shared materials are changed, so every renderer using them
 * sees the new queue.
 */
using UnityEngine;

namespace Unique.Scripts
{
    [RequireComponent(typeof(Renderer))]
    public class MBRenderQueueModifier : MonoBehaviour
    {
        [SerializeField]
        private int[] renderQueues;

        void Start()
        {
            Renderer rdr = GetComponent<Renderer>();
            if (rdr == null || rdr.sharedMaterials == null)
                return;

            // Example: three materials and two queues change only the first two materials.
            int count = rdr.sharedMaterials.Length < renderQueues.Length ? rdr.sharedMaterials.Length : renderQueues.Length;
            for (int i = 0; i < count; ++i)
            {
                Material mat = rdr.sharedMaterials[i];
                if (mat != null)
                    mat.renderQueue = renderQueues[i];
            }
        }
    }
}
