/*
 * An empty GUIWindow subclass that declares no members of its own.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITreasureStrengthen : GUIWindow
    {
    }
}
