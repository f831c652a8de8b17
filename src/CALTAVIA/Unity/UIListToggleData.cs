/*
 * Holds a long value per object and resets it to -1 whenever the component is disabled.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
public class UIListToggleData : MonoBehaviour
{
    [HideInInspector]
    public long data;

    void OnDisable()
    {
        data = -1;
    }
}
}
