/*
 * Picker window that lists heroes for one side of a shift. With showSelfHero set, it lists owned
 * heroes that can shift, are not in a troop or assist, have an initial quality in the configured
 * list and are not the main window's current origin. These are sorted by grade, then level, then
 * uuid, all descending, and wrapped as SelfHeroData. Otherwise it lists the configured targets for
 * the origin hero's initial quality, leaving out the origin's own config id. Each target is
 * wrapped as DestinationHeroData carrying the origin's level and grade. Clicking an item hides
 * this window and writes the choice into the main window.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    using System;
    using System.Linq;
    using UnityEngine;

    /// <summary>
    /// 可以接受的武将的列表
    /// </summary>
    [GUI(WindowID.WinHeroShiftOptionalHeroList)]
    public class GUIHeroShiftHeroList : GUIWindow
    {
        public class Cmd : CmdBase
        {
            /// <summary>
            /// True when the main window asks for an origin; false when it asks for a destination.
            /// </summary>
            public bool showSelfHero;
            /// <summary>
            /// Only read when showSelfHero is false; it defaults to 0.
            /// </summary>
            public long originHeroUuid;

            public Cmd(bool showOwnedHero, long originHeroUuid = 0) : base(CmdID.CmdHeroShiftHeroList)
            {
                this.showSelfHero = showOwnedHero;
                this.originHeroUuid = originHeroUuid;
            }
        }

        public UIList heroList;

        public GameObject btnClose;

        public GameObject noHeroTips;

        public UILabel title;

        private ListProvider dataProvider = new ListProvider();

        protected override void OnShow()
        {
            base.OnShow();

            var cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (cmd.showSelfHero)
                {
                    dataProvider.Set(this.GetSelfHeroData());

                    if (heroList)
                        heroList.SetData(dataProvider, true);

                    // The tip appears only when the owned-hero list is empty; the destination
                    // branch always hides it.
                    noHeroTips.SetActiveEx(dataProvider.Count == 0);
                    title.SetTextEx(Locale.L("ui.hero.shift.self.herolist"));
                }
                else
                {
                    title.SetTextEx(Locale.L("ui.hero.shift.optional.herolist"));
                    noHeroTips.SetActiveEx(false);

                    var originHero = Bean<HeroMan>.Instance.GetHeroFromUUID(cmd.originHeroUuid);
                    // If the uuid does not resolve, the provider and list keep their previous
                    // contents.
                    if (originHero != null)
                    {
                        dataProvider.Set(GetOptionalHeroData(originHero));

                        if (heroList)
                            heroList.SetData(dataProvider, true);
                    }
                }
            }
        }

        private TempList<GUIHeroShiftHeroListItem.HeroShiftDataBase> GetSelfHeroData()
        {
            var consts = Config.Get<ConfHeroConst>();
            // Initial qualities allowed for an origin hero.
            var qualityListInt = consts.heroShiftQualitys;

            var temp = TempList<GUIHeroShiftHeroListItem.HeroShiftDataBase>.Alloc();

            // Stays 0 when the main window is not open, so no hero is left out by uuid.
            long currentSelectUuid = 0;
            var mainWindow = Bean<UIMan>.Instance.GetWindow<GUIHeroShiftMain>(WindowID.WinHeroShiftMain);
            if (mainWindow)
            {
                currentSelectUuid = mainWindow.OriginHeroUuid;
            }

            using (var list = Bean<HeroMan>.Instance.GetHeroes(x => x.Conf.can_shift && !Bean<HeroMan>.Instance.IsInTroopOrAssist(x)
                                                                  && qualityListInt.Contains(x.Conf.InitQuality)
                                                                  && x.uuid != currentSelectUuid, SortSelfHero))
            {
                // The filtered list is disposed after its heroes are copied into the returned
                // list.
                for (int i = 0, len = list.Count; i < len; ++i)
                {
                    temp.Add(new GUIHeroShiftHeroListItem.SelfHeroData(list[i]));
                }
            }

            return temp;
        }

        /// <summary>
        /// Descending order: grade 2 at level 10 comes before grade 1 at level 50; heroes equal in
        /// grade and level fall back to the larger uuid first.
        /// </summary>
        private static int SortSelfHero(DataHero left, DataHero right)
        {
            if (right.grade != left.grade)
            {
                return right.grade.CompareTo(left.grade);
            }
            else if (left.level != right.level)
            {
                return right.level.CompareTo(left.level);
            }
            return right.uuid.CompareTo(left.uuid);
        }

        private TempList<GUIHeroShiftHeroListItem.HeroShiftDataBase> GetOptionalHeroData(DataHero originHero)
        {
            var temp = TempList<GUIHeroShiftHeroListItem.HeroShiftDataBase>.Alloc();
            // A null origin gives an empty list.
            if (originHero == null)
                return temp;

            // Targets are keyed by the origin's initial quality, so a different origin can offer a
            // different set.
            var optionalList = Bean<HeroShiftMan>.Instance.GetOptionalHeroList(originHero.Conf.InitQuality);
            for (int i = 0, len = optionalList.Count; i < len; ++i)
            {
                // The origin's own config id is skipped, so a hero is never offered as its own
                // target.
                if (optionalList[i].id != originHero.cfgId)
                {
                    temp.Add(new GUIHeroShiftHeroListItem.DestinationHeroData()
                    {
                        hero = optionalList[i],
                        heroLevel = originHero.level,
                        heroGrade = originHero.grade,
                    });
                }
            }

            return temp;
        }

        protected override void OnInit()
        {
            base.OnInit();

            UIEventUtils.OnClick(btnClose, OnCloseClick);
        }

        private void OnCloseClick()
        {
            Finish();
        }
    }
}
