/*
 * One row of the shift hero list. It draws either kind of row data and, on click, sends the choice
 * back to the main window. SelfHeroData shows an owned hero's own name and level.
 * DestinationHeroData shows a configured hero with the level and grade carried over from the
 * origin. Clicking hides the list window first, then sets OriginHeroUuid or DestinationHeroId on
 * the main window, whose setters swap models and refresh the screen.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    using UnityEngine;

    [GUI(WindowID.WinHeroShiftHeroListItem)]
    public class GUIHeroShiftHeroListItem : UIListItem
    {
        /// <summary>
        /// Common base so one provider can hold both kinds of row; the item branches on the runtime
        /// type.
        /// </summary>
        public abstract class HeroShiftDataBase
        {
        }

        public class SelfHeroData : HeroShiftDataBase
        {
            public DataHero hero;

            public SelfHeroData(DataHero hero)
            {
                this.hero = hero;
            }
        }

        public class DestinationHeroData : HeroShiftDataBase
        {
            public ConfHero hero;
            public int heroLevel;
            public int heroGrade;
        }

        public UIUnifiedIcon hero;
        public UnityEngine.GameObject btnSelect;
        public UILabel heroName;
        public UILabel heroLevel;
        /// <summary>
        /// Shown when the hero's initial quality reaches the configured threshold.
        /// </summary>
        public UnityEngine.GameObject highQuality;

        /// <summary>
        /// Read from config on every access.
        /// </summary>
        private int HighQualification
        {
            get
            {
                return Config.Get<ConfHeroConst>().heroShiftHighQualification;
            }
        }

        private void Start()
        {
            // The click is bound in Start, once per item instance.
            UIEventUtils.OnClick(btnSelect, OnHeroSelect);
        }

        public override bool IsRightItemForData(object d)
        {
            return base.IsRightItemForData(d);
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            // Data of any other type leaves the row unchanged.
            if(d is SelfHeroData)
            {
                var data = d as SelfHeroData;
                var h = data.hero;

                hero.ShowEx(h);
                heroName.SetTextEx(data.hero.NameColoredWithGrade);
                heroLevel.SetTextEx(StringConstants.Level + h.level);
                // The marker is shown when quality is at or above the threshold, e.g. quality 5
                // against threshold 5 shows it.
                highQuality.SetActiveEx(data.hero.Conf.InitQuality >= HighQualification);
            }
            else if(d is DestinationHeroData)
            {
                var data = d as DestinationHeroData;
                var h = data.hero;

                hero.ShowEx(h);
                // A grade of 2 gives "name+2"; grade 0 shows the plain name.
                if (data.heroGrade > 0)
                    heroName.SetTextEx(string.Format("{0}+{1}", data.hero.NameWithColor, data.heroGrade));
                else
                    heroName.SetTextEx(data.hero.NameWithColor);

                heroLevel.SetTextEx(StringConstants.Level + data.heroLevel);
                // Destination rows compare InitQualification to the same threshold that owned rows
                // compare InitQuality to.
                highQuality.SetActiveEx(data.hero.InitQualification >= HighQualification);
            }
        }

        private void OnHeroSelect()
        {
            // A row with no data ignores the click.
            if(this.DataItem != null)
            {
                var selfHeroData = this.DataItem.data as SelfHeroData;
                if(selfHeroData != null)
                {
                    // The list is hidden before the main window changes, and each branch changes
                    // only one selection.
                    Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroShiftHeroList);
                    var mainWindow = Bean<UIMan>.Instance.GetWindow<GUIHeroShiftMain>(WindowID.WinHeroShiftMain);
                    if (mainWindow)
                    {
                        // The main window's setter also clears any destination and refreshes;
                        // setting the same uuid does nothing.
                        mainWindow.OriginHeroUuid = selfHeroData.hero.uuid;
                    }
                }
                else
                {
                    var desHeroData = this.DataItem.data as DestinationHeroData;
                    if (desHeroData != null)
                    {
                        Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroShiftHeroList);
                        var mainWindow = Bean<UIMan>.Instance.GetWindow<GUIHeroShiftMain>(WindowID.WinHeroShiftMain);
                        if (mainWindow)
                        {
                            mainWindow.DestinationHeroId = desHeroData.hero.id;
                        }
                    }
                }
            }
        }
    }

}
