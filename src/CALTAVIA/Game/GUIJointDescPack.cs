/*
 * A pair of description labels for one awaken joint. Setting Text writes the same string to both
 * labels, and UpdateState shows the awaken label only in the Awaken state and the not-awaken label
 * in every other state.
 */
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
    public class GUIJointDescPack : CALTAVIA.Unity.GUIView
    {
        public UILabel awakenDesc;
        public UILabel notAwakenDesc;
        string text;
        public string Text
        {
            set { text = value; awakenDesc.SetTextEx(text);notAwakenDesc.SetTextEx(text); }
            get { return text; }
        }
        public void UpdateState(HeroAwakenMan.JointAwakenState state)
        {
            // Activates the object on every call, so a hidden pack becomes visible once it gets a
            // state.
            gameObject.SetActiveEx(true);
            if (state == HeroAwakenMan.JointAwakenState.Awaken)
            {
                awakenDesc.SetActiveEx(true);
                notAwakenDesc.SetActiveEx(false);
            }
            else
            {
                awakenDesc.SetActiveEx(false);
                notAwakenDesc.SetActiveEx(true);
            }
        }
    }
}
