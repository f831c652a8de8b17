/*
 * Holds static settings for tracing resource reference counts. The constants label add and two
 * kinds of remove events for the clone, mark and solo counters, plus add and one remove for
 * mark-for-load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CALTAVIA.Unity
{
public class ResReferenceCounterDebugger
{
    #region Const
    public const string kCloneCounterAdd = "Clone RefCounter Add";
    public const string kCloneCounterRm1 = "Clone RefCounter Rm1";
    public const string kCloneCounterRm2 = "Clone RefCounter Rm2";

    public const string kMarkCounterAdd = "Mark RefCounter Add";
    public const string kMarkCounterRm1 = "Mark RefCounter Rm1";
    public const string kMarkCounterRm2 = "Mark RefCounter Rm2";

    public const string kSoloCounterAdd = "Solo RefCounter Add";
    public const string kSoloCounterRm1 = "Solo RefCounter Rm1";
    public const string kSoloCounterRm2 = "Solo RefCounter Rm2";

    public const string kMarkForLoadAdd = "MarkForLoad Add";
    public const string kMarkForLoadRm1 = "MarkForLoad Rm1";
    #endregion

    #region Public members
    /// <summary>
    /// Tracing is off until this is set to true; DebugTargetBundle holds one bundle name.
    /// </summary>
    public static bool EnableDebugging = false;
    public static string DebugTargetBundle = "ui_main_town";
    #endregion
}
}
