/*
 * Empty MonoBehaviour base type from which GUI3DContainer derives.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUI3DObject : MonoBehaviour
    {   
    }
}
