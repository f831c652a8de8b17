/*
 * A mutable IDisplayIcon whose properties are filled through object initializers, plus a factory
 * that turns a hero's darken, in-troop and new state into status and flag bits.
 */
#region

using CALTAVIA.Unity;

#endregion

namespace CALTAVIA.Game
{
    public class CommonDisplayIcon : IDisplayIcon
    {
        public string Icon { get; set; }
        public string Title { get; set; }
        public DisplayIconStatus Status { get; set; }
        public DisplayIconFlag Flag { get; set; }
        public object Data { get; set; }
        
        public TipCmdCreator CreateTipCmd { get; set; }

        public static CommonDisplayIcon FormatHeroIcon (DataHero hero, bool darken, bool introop)
        {
            var status = DisplayIconStatus.Normal;
            var flag = DisplayIconFlag.None;
            // The bits combine, so a darkened hero that is also in the troop gets Disabled |
            // Darken | Highlighted. A null hero still yields an icon, with null Data and no New
            // flag, and Icon and Title are left unset.
            if (darken) status |= DisplayIconStatus.Disabled | DisplayIconStatus.Darken;
            if (introop) status |= DisplayIconStatus.Highlighted;
            if (hero != null && hero.IsNew) flag |= DisplayIconFlag.New;
            return new CommonDisplayIcon {Data = hero, Status = status, Flag = flag};
        }
    }
}
