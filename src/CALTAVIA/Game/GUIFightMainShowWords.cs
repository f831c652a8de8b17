/*
 * Shows a line of text with a top and bottom gradient colour for a given number of seconds. Show
 * redefines the timer limit to that time and activates the object; Tick, called each frame by the
 * owner, advances the timer and hides the object when the time runs out.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace CALTAVIA.Game {
    public class GUIFightMainShowWords : MonoBehaviour {
        public UILabel lbWord;

        Unique.Counter _Timer = new Unique.Counter(0);
        public void Show(string words, float time, Color top, Color bottom)
        {
            _Timer.Redefine(time);
            lbWord.SetTextEx(words);
            lbWord.gradientTop = top;
            lbWord.gradientBottom = bottom;
            gameObject.SetActiveEx(true);
        }

        public void Tick(float deltaTime)
        {
            if (_Timer.IsNotExceed())
            {
                _Timer.Increase(deltaTime);
                if (_Timer.IsExceed())
                {
                    gameObject.SetActiveEx(false);
                }
            }
        }
    }
}
