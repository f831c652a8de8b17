/*
 * Two enums: the kinds of unit an animation track can drive, from stage and hero to camera, light
 * and movie, and the kinds of curve a track carries.
 */
namespace Anim.Config
{
	public enum AnimUnitType
	{
		AnimUnitNone,
		AnimUnitStage,
		AnimUnitHero,
		AnimUnitNPC,
		AnimUnitMonster,
		AnimUnitExternalResource,
		AnimUnitCamera,
		AnimUnitGadget,
		AnimUnitScene,
		AnimUnitUI,
		AnimUnitPlayControl,
		AnimUnitGlobalControl,
		AnimUnitBasePoint,
		AnimUnitLight,
		AnimUnitMovie
	}

	public enum CurveType
	{
		CurveNone,
		CurvePosition,
		CurveRotation,
		CurveSpeed,
		CurveCameraFov,
		CurveEvent,
		CurveScale,
		CurveAlpha,
		CurveCameraShake,
		CurvePlaybackSpeed,
		/// <summary>
		/// Pinning CurveRadialBlur to 50 puts the screen-effect curves at 50 to 54 and leaves
		/// CurveCustom alone at 100.
		/// </summary>
		CurveRadialBlur = 50,
		CurveBloomIntensity,
		CurveDepthOfField,
		CurveScreenInOut,
		CurveColorCorrection,
		CurveCustom = 100
	}
}
