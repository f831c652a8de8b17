using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Panel helper that the map spots require on their object; the code asks nothing of it.
    /// </summary>
    public class UIPanelTool : MonoBehaviour
    {
    }
}
