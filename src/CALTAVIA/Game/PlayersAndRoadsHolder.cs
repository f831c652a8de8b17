/*
 * Scene component holding editor-set player anchor transforms and road objects.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class PlayersAndRoadsHolder : MonoBehaviour
    {
        public Transform[] players;
        public GameObject[] roads;
    }
}
