/*
 * Shows a title and up to attrDsecs.Length attribute lines. SetData hides every label, then fills
 * and reveals one label per string in order, so labels left over from an earlier, longer list stay
 * hidden. attrs must not hold more entries than there are labels.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroAwakenAttrsView : GUIView
    {
        public UILabel title;
        public UILabel[] attrDsecs;

        public void Init(string desc)
        {
            title.SetTextEx(desc);
        }

        public void SetData(List<string> attrs)
        {
            for (int i = 0; i < attrDsecs.Length; i++)
            {
                attrDsecs[i].SetActiveEx(false);
            }

            for (int i = 0; i < attrs.Count; i++)
            {
                attrDsecs[i].SetActiveEx(true);
                attrDsecs[i].SetTextEx(attrs[i]);
            }
        }
    }
}
