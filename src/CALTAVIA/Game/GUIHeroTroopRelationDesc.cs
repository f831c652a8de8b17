/*
 * Sets text or colour on a fixed array of labels by index; out-of-range high indexes are ignored,
 * and SetEmpty clears every label's text.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroTroopRelationDesc : GUIView
    {
        public UILabel[] labels;

        public void SetText(int index, string desc)
        {
            if (index < labels.Length)
                labels[index].SetTextEx(desc);
        }

        public void SetColor(int index, Color col)
        {
            if (index < labels.Length)
                labels[index].SetColorEx(col);
        }

        public void SetEmpty()
        {
            // Only text is cleared; colours set earlier stay on the labels.
            for (int i = 0; i < labels.Length; ++i)
                labels[i].SetTextEx(string.Empty);
        }
    }
}
