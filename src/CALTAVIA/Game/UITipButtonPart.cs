/*
 * Drives a fixed pool of tip buttons. ResetAll hides each button, clears its click handler and
 * allocates a fresh action array. Each AddButton call then fills the next free slot with a label,
 * click handler and stored action. TutorialClickButton runs a stored action by slot index without
 * a real click.
 */
namespace CALTAVIA.Game
{
    using System;
    using UnityEngine;
    using CALTAVIA.Unity;

    public class UITipButtonPart : MonoBehaviour
    {
        public Collider[] buttons;
        public UILabel[] buttonLabels;

        private int buttonUsed = 0;
        private Action[] buttonActions;

        public void ResetAll()
        {
            int buttonMax = buttons.Length;
            for (int i = 0; i < buttonMax; ++i)
            {
                buttons[i].ResetOnClick();
                buttons[i].SetActiveEx(false);
            }
            buttonUsed = 0;
            // AddButton writes into this array, so ResetAll has to run before the first AddButton.
            buttonActions = new Action[buttonMax];
        }

        public void AddButton(string title, Action buttonAction)
        {
            var buttonMax = buttons.Length;
            var labelMax = buttonLabels.Length;
            // Calls past the button count are ignored, and a slot without a matching label only
            // skips the text.
            if (buttonUsed < buttonMax)
            {
                if (buttonUsed < labelMax)
                    buttonLabels[buttonUsed].SetTextEx(title);
                buttons[buttonUsed].OnClick(buttonAction);
                buttons[buttonUsed].SetActiveEx(true);
                buttonActions[buttonUsed] = buttonAction;
                ++buttonUsed;
            }
        }

        public void TutorialClickButton(int index)
        {
            // An out-of-range index or an empty slot does nothing.
            if (buttonActions != null && index > -1 && index < buttonActions.Length)
            {
                if (buttonActions[index] != null)
                    buttonActions[index]();
            }
        }
    }
}
