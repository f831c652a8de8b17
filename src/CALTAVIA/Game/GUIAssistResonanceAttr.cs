/*
 * A small view with two labels, each set by its own method that forwards the given string to
 * SetTextEx.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIAssistResonanceAttr : GUIView
    {
        public UILabel label1;
        public UILabel label2;

        public void SetLabel1Text(string desc)
        {
            label1.SetTextEx(desc);
        }

        public void SetLabel2Text(string desc)
        {
            label2.SetTextEx(desc);
        }
    }
}
