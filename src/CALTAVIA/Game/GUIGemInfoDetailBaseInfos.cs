/*
 * Shows the base attribute block for a gem, or hides it. An owned gem hides it when it is an exp
 * provider. A config entry shows it only when levelupable, at the given level, which is 1 by
 * default.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIGemInfoDetailBaseInfos : GUIView
    {
        public GUIGemBaseAttribute attrs;
        public void SetData(DataItemGem gem)
        {
            if (gem.IsExpProvider())
                this.SetActiveEx(false);
            else
            {
                this.SetActiveEx(true);
                attrs.SetValues(gem);
            }
        }
        public void SetData(ConfItemGem conf, int level = 1)
        {
            if (conf.levelupable)
            {
                this.SetActiveEx(true);
                attrs.SetValues(conf, level);
            }
            else
            {
                this.SetActiveEx(false);
            }
        }
    }
}
