using UnityEngine;
using CALTAVIA;

// Editor control for UISprite
namespace CALTAVIA.Unity
{
    /// <summary>
    /// Marker component; it requires a UISprite on the same object.
    /// </summary>
    [RequireComponent(typeof(UISprite))]
    public sealed class EditorUISpriteControl : MonoBehaviour
    {

    }
}
