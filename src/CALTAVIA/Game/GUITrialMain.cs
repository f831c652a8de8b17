/*
 * A window type with no members beyond those inherited from GUIWindow.
 */
using CALTAVIA.Unity;

using Array = System.Array;

namespace CALTAVIA.Game
{
    public class GUITrialMain : GUIWindow
    {
    }
}
