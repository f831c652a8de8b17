/*
 * Plain data for one content menu entry; module defaults to none and the indicator starts off.
 */
namespace CALTAVIA.Game
{
    public class ContentMenuItem
    {
        public string title;
        public string icon;
        public int index;
        public ModuleName module = ModuleName.MODULE_NAME_NONE;
        public bool activeIndicator = false;
    }
}
