/*
 * Declares an empty GUIDialogMessageBox class with no members or base class.
 */
using CALTAVIA.Unity;
using UnityEngine;
using Object=UnityEngine.Object;

namespace CALTAVIA.Game
{
    public class GUIDialogMessageBox
    {
    }
}
