/*
 * A gem strengthen slot view that adds no members to GUIView.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class UIListGemStrengthSlot : GUIView
	{
	}
}
