/*
 * Empty component whose only effect is requiring an Animation component.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    [RequireComponent(typeof(Animation))]
    public sealed class EditorAnimationControl : MonoBehaviour
    {
    }
}
