/*
 * Window that lists, grade by grade, what evolving a captain unlocks, with a row of icons to
 * switch between the captain and its augite forms. OnShow reads the Cmd, picks the first selection
 * (the hero's augite when it has one, otherwise the captain) and collects the icon ids. OnRefresh
 * then lays out the icons, marks the selection and rebuilds the grade list. Clicking an icon
 * changes currentHeroId and rebuilds the marker and the list; each row then carries the selected
 * augite id, or 0 for the base captain.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using LuaInterface;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICaptainEvolveEffectShow : GUIWindow
    {
        /// <summary>
        /// captainId names the base captain; locateCurrent scrolls the list to the captain's
        /// current grade instead of the top.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int captainId;
            public bool locateCurrent = false;
            public Cmd() : base(CmdID.CmdCaptainEvolveEffectShow) { }
        }

        [AutoLuaApi]
        public GameObject btnClose;
        [AutoLuaApi]
        public UILabel titleLabel;
        [AutoLuaApi]
        public UILabel descLabel;
        [AutoLuaApi]
        public GUICaptainEvolveIcon[] icons;
        [AutoLuaApi]
        public UIListView list;
        
        /// <summary>
        /// Selected hero: Command.captainId for the base captain, otherwise an augite id.
        /// </summary>
        private int currentHeroId = 0;
        private Cmd Command { get { return GetCmd<Cmd>(); } }

        /// <summary>
        /// Base captain at index 0 followed by its augites; left empty when the captain has no
        /// augites, which hides every icon.
        /// </summary>
        private List<int> uiShowHeroIds = new List<int>();
        /// <summary>
        /// Reused row list, cleared at the start of each RefreshList and handed to the list
        /// provider.
        /// </summary>
        private List<GUICaptainEvolveEffectGroup.DisplayData> tempList = new List<GUICaptainEvolveEffectGroup.DisplayData>();

        protected override void OnInit()
        {
            base.OnInit();
            btnClose.OnClick(OnClickBtnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Cleared first so reopening the window does not append to the previous ids.
            uiShowHeroIds.Clear();
            if (Command != null)
            {
                currentHeroId = Command.captainId;
                DataHero heroData = Bean<HeroMan>.Instance.GetHeroByCfgId(Command.captainId);
                // The selection starts on the hero's augite when it has one.
                if (heroData != null && heroData.augiteCfgId > 0)
                {
                    currentHeroId = heroData.augiteCfgId;
                }
                // Icons are built only when the captain has augites.
                if (Bean<CaptainMan>.Instance.IsCaptainHasAugites(Command.captainId))
                {
                    uiShowHeroIds.Add(Command.captainId);
                    using (var augites = Bean<CaptainMan>.Instance.GetCaptainAugiteList(Command.captainId))
                    {
                        foreach (var id in augites)
                        {
                            uiShowHeroIds.Add(id);
                        }
                    }
                }
            }
        }

        private void RefreshIcons()
        {
            if (icons != null)
            {
                int len = icons.Length;
                for (int i=0; i<len; i++)
                {
                    // Icons past the id count are hidden, and ids past the icon count get no icon,
                    // e.g. 4 icons and 3 ids show icons 0 to 2 and hide icon 3.
                    if (i < uiShowHeroIds.Count)
                    {
                        icons[i].SetActiveEx(true);
                        icons[i].Show(uiShowHeroIds[i], OnClickIcon);
                    }
                    else
                    {
                        icons[i].SetActiveEx(false);
                    }
                }
            }
        }

        /// <summary>
        /// Re-shows each used icon, which rebinds its click callback, and moves the select marker;
        /// unused icons only lose the marker and keep their active state.
        /// </summary>
        private void RefreshIconsToggle()
        {
            if (icons != null)
            {
                int len = icons.Length;
                for (int i = 0; i < len; i++)
                {
                    if (i < uiShowHeroIds.Count)
                    {
                        icons[i].SetActiveEx(true);
                        icons[i].Show(uiShowHeroIds[i], OnClickIcon);
                        icons[i].icon_select.SetActiveEx(uiShowHeroIds[i] == currentHeroId);
                    }
                    else
                    {
                        icons[i].icon_select.SetActiveEx(false);
                    }
                }
            }
        }

        private void OnClickIcon(int heroId)
        {
            currentHeroId = heroId;

            // The marker is updated before the list, both from the new currentHeroId.
            RefreshIconsToggle();
            RefreshList();
        }

        protected override void OnRefresh()
        {
            RefreshIcons();
            RefreshIconsToggle();
            RefreshList();
        }

        private void RefreshList()
        {
            if (list != null)
            {
                if (Command != null)
                {
                    // The description names the selected hero; a missing config gives an empty
                    // name.
                    ConfHero curHeroConf = Config.Get<ConfHero>(currentHeroId);
                    descLabel.SetTextEx(Locale.L("ui.captain.evolve.effect.show.title", curHeroConf != null ? curHeroConf.NameWithColor : ""));
                    int offsetIndex = 0;
                    int locateIndex = 0;
                    tempList.Clear();
                    // Grade data always comes from the base captain's config, whichever icon is
                    // selected.
                    ConfCaptainUpgrade upgradeData = Config.Get<ConfCaptainUpgrade>(Command.captainId);
                    // More than one grade entry is required; otherwise the list keeps whatever
                    // data it already had.
                    if (upgradeData!=null && upgradeData.grade_infos!=null && upgradeData.grade_infos.Length > 1)
                    {
                        int curGrade = Bean<CaptainMan>.Instance.GetCaptainGrade(Command.captainId);
                        // Highest index of grade_infos; e.g. with 6 entries it is 5, so grade 6
                        // and above become wish rows.
                        int ignoreMaxGrade = upgradeData.grade_infos.Length-1;
                        // This local named list hides the UIListView field only inside the using
                        // block; the SetData call after the block uses the field.
                        using (var list = Bean<CaptainMan>.Instance.GetCaptainHugeGradeList())
                        {
                            foreach (var grade in list)
                            {
                                if (CaptainTool.EvolveEffectUIShow(grade))
                                {
                                    // locateIndex counts filtered rows, not grades; it stays 0
                                    // when the current grade is filtered out or not in the list.
                                    if (grade == curGrade) locateIndex = offsetIndex;
                                    tempList.Add(new GUICaptainEvolveEffectGroup.DisplayData()
                                    {
                                        captainId = Command.captainId,
                                        augiteId = (currentHeroId == Command.captainId) ? 0 : currentHeroId,
                                        grade = grade,
                                        toWish = (grade > ignoreMaxGrade) ? true : false,
                                    });
                                    offsetIndex++;
                                }
                            }
                        }
                        list.SetData(new UILayoutViewDataProvider(tempList));
                        // locateIndex never goes below 0, so this check fails only when no row was
                        // added, and then no scroll happens.
                        if (locateIndex > -1 && locateIndex< tempList.Count)
                        {
                            if (Command.locateCurrent) list.ScrollTo(locateIndex);
                            else list.ScrollTo(0);
                        }
                    }
                }
            }
        }

        private void OnClickBtnClose()
        {
            // Closing the window goes through Finish.
            this.Finish(null, false);
        }
    }
}
