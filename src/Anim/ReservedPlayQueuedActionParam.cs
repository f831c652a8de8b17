/*
 * Extends queued play action parameters with a start index and a guid string.
 */
using UnityEngine;
using Anim.Config;

namespace Anim
{
    public class ReservedPlayQueuedActionParam : PlayQueuedActionParam
    {
        public int startIndex;
        public string guid;
    }
}
