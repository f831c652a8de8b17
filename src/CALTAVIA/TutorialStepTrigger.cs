/*
 * Lists three tutorial step triggers; NONE is zero, so it is the default.
 */
namespace CALTAVIA
{
	public enum TutorialStepTrigger
	{
		TUTORIAL_STEP_TRIGGER_NONE,
		TUTORIAL_STEP_TRIGGER_TIME_SECOND,
		TUTORIAL_STEP_TRIGGER_UI_EVENT
	}
}
