/*
 * Shows a gem's strengthen level as current over maximum, where the maximum comes from ItemGemMan
 * for the gem's config.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIGemInfoDetailStrengthen : GUIView
    {
        public UILabel strengthen_lv;
        public UILabel attr_1;
        public UILabel attr_2;

        public void Refresh(DataItemGem data)
        {
            if (data == null) return;
            int max_strength_lv = Bean<ItemGemMan>.Instance.GetGemMaxStrengthLevel(data.GemConf);
            int current_strength_lv = data.Level;
            // For example, a gem at level 3 with a maximum of 10 shows (3/10).
            strengthen_lv.SetTextEx(string.Format("({0}/{1})", current_strength_lv, max_strength_lv));
            ConfItemGem conf = data.GemConf;
            if (conf == null) return;
            
        }

        public void Refresh(ConfItemGem conf)
        {
            if (conf == null)
                return;
            int max_strength_lv = Bean<ItemGemMan>.Instance.GetGemMaxStrengthLevel(conf);
            // A config entry has no owned level, so the current level is fixed at 1, giving for
            // example (1/10).
            int current_strength_lv = 1;
            strengthen_lv.SetTextEx(string.Format("({0}/{1})", current_strength_lv, max_strength_lv));
        }
    }
}
