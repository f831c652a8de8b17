/*
 * Lists seven ways a tutorial step can be shown, numbered from zero in order.
 */
namespace CALTAVIA
{
	public enum TutorialStepShow
	{
		TUTORIAL_STEP_SHOW_CONVERSATION,
		TUTORIAL_STEP_SHOW_TIP,
		TUTORIAL_STEP_SHOW_MASK_UI,
		TUTORIAL_STEP_SHOW_MASK_WORLD,
		TUTORIAL_STEP_SHOW_DIALOG,
		TUTORIAL_STEP_SHOW_ANIMATION,
		TUTORIAL_STEP_SHOW_DISPLAY
	}
}
