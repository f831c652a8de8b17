// Stands in for the UI widget library (NGUI): time that the time scale does not slow down.
using UnityEngine;

public class RealTime : MonoBehaviour
{
	public static float time { get { return Time.unscaledTime; } }
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
