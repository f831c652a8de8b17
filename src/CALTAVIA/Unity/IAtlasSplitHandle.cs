/*
 * A handle whose single operation is ForceUnload.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public interface IAtlasSplitHandle
    {
        void ForceUnload();
    }
}
