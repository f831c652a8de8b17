/*
 * A window that lists heroes to pick for farming an area. Its Cmd carries an ICmdAction, and
 * OnRefresh hands the window to that action. CmdActionOpenFarmSelect fills the list through
 * FillFarmHeroList, which keeps one entry per hero config id, flags heroes that are already
 * farming and sorts the entries with a chain of comparers. GetButton and DoTutorialStep support a
 * tutorial step by finding the first listed hero that FarmMan does not report as farming.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFarmHeroSelectList : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public ICmdAction<GUIFarmHeroSelectList> action;

            public Cmd() : this(CmdID.CmdFarmHeroSelectList)
            {
            }

            /// <summary>
            /// Lets a Cmd be created with a CmdID other than the default one.
            /// </summary>
            public Cmd(CmdID cmd) : base(cmd)
            {
            }
        }

        /// <summary>
        /// Carries the area, the excluded config ids and the selection callback into every entry
        /// FillFarmHeroList builds.
        /// </summary>
        public class CmdActionOpenFarmSelect : ICmdAction<GUIFarmHeroSelectList>
        {
            public int areaId;

            public List<int> heroExclude;

            public Action<int> onHeroSelect;

            public void OnRefresh(GUIFarmHeroSelectList win)
            {
                win.FillFarmHeroList(areaId, heroExclude, onHeroSelect);
            }
        }

        /// <summary>
        /// Currency bar command that uses the default stamina layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdFarmHeroSelectCommonCurrency) 
            {
                info = GUICommonCurrency.LayoutDefaultStamina;
            }
        }

        public UIList list;

        public GameObject btnClose;

        private readonly ListProvider provider = new ListProvider();

        protected override void OnInit()
        {
            base.OnInit();
            btnClose.OnClick(OnClickLockBack);
        }

        public void FillFarmHeroList(int areaId, List<int> heroExclude, Action<int> onHeroSelect)
        {
            var iter = Bean<HeroMan>.Instance.GetHeroEnumerator();
            List<FarmHeroSelectData> targetList = new List<FarmHeroSelectData>();
            while (iter.MoveNext())
            {
                var hero = iter.Current.Value;

                // Skips null heroes, the main hero and heroes whose initial quality is below
                // ConfFarmConst.min_hero_quality.
                if(hero == null || Bean<HeroMan>.Instance.IsMain(hero.uuid) || hero.Conf.InitQuality < Config.Get<ConfFarmConst>().min_hero_quality)
                {
                    continue;
                }

                // Keeps one entry per config id. A copy that is in the troop always replaces the
                // kept one. Otherwise a copy with a lower grade replaces it unless the kept one is
                // in the troop. Example: kept grade 3 not in the troop, new copy grade 2 not in
                // the troop: the entry switches to the grade 2 copy.
                var exist = targetList.Find(x => x.Hero.cfgId == hero.cfgId);
                if (exist != null)
                {
                    if (Bean<HeroMan>.Instance.IsInTroop(hero))
                    {
                        exist.Hero = hero;
                    }
                    else if(exist.Hero.grade > hero.grade && !Bean<HeroMan>.Instance.IsInTroop(exist.Hero))
                    {
                        exist.Hero = hero;
                    }
                }
                else
                {
                    // The fragment check runs only when a config id is first seen; config ids
                    // without a related fragment get no entry.
                    var fragment = HeroUtils.GetHeroRelatedFragment(hero.cfgId);
                    if (fragment != null)
                    {
                        targetList.Add(new FarmHeroSelectData
                        {
                            Hero = hero,
                            AreaId = areaId,
                            IsFarming = (heroExclude != null && heroExclude.Contains(hero.cfgId))
                            || Bean<FarmMan>.Instance.IsHeroFarming(hero.cfgId),
                            onHeroSelect = onHeroSelect,
                        });
                    }
                }
            }

            targetList.Sort(SortFarmHero);

            provider.Set(targetList);
            list.SetData(provider);
            // The tutorial event fires only after the provider has been set on the list.
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelFarmSelectListShow");
        }

        /// <summary>
        /// Non-farming entries come before farming ones. Ties go to ComapreHeroInTroop, then to
        /// higher Qualification, then higher grade, then higher level. Example: two non-farming
        /// heroes, both outside the troop, with equal Qualification and grades 5 and 4: the grade 5
        /// hero sorts first.
        /// </summary>
        public static int SortFarmHero(FarmHeroSelectData left, FarmHeroSelectData right) 
        {
            if ((left.IsFarming && right.IsFarming) || (!left.IsFarming && !right.IsFarming))
            {                
                return ComapreHeroInTroop(left.Hero, right.Hero);
            }
            else if (left.IsFarming)
            {
                return 1;
            }
            return -1;
        }

        private static int ComapreHeroInTroop(DataHero left, DataHero right) 
        {
            bool leftInTroop = Bean<HeroMan>.Instance.IsInTroop(left);
            bool rightInTroop = Bean<HeroMan>.Instance.IsInTroop(right);
            if ((leftInTroop && rightInTroop) || (!leftInTroop && !rightInTroop))
            {                
                return CompareHeroQualification(left, right);
            }
            else if (leftInTroop)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        private static int CompareHeroQualification(DataHero left, DataHero right) 
        {
            if (left.Qualification == right.Qualification)
            {
                return CompareHeroGrade(left, right);
            }
            // Arguments are swapped so higher Qualification sorts first; CompareHeroGrade does the
            // same for grade and level.
            return right.Qualification.CompareTo(left.Qualification);
        }

        private static int CompareHeroGrade(DataHero left, DataHero right) 
        {
            if (left.grade == right.grade)
            {
                return right.level.CompareTo(left.level);
            }
            else
            {
                return right.grade.CompareTo(left.grade);
            }
        }

        /// <summary>
        /// With no Cmd or no action, nothing is filled.
        /// </summary>
        protected override void OnRefresh()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null) return;
            cmd.action?.OnRefresh(this);
        }

        /// <summary>
        /// Finds the first entry whose hero FarmMan does not report as farming and returns its
        /// select button. It checks FarmMan rather than the entry's IsFarming flag, so heroes
        /// flagged only through heroExclude can still match. It returns null when the list has no
        /// ListProvider or when no such item exists.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstEquipButton")
            {
                var providerData = list.GetData() as ListProvider;
                if (providerData != null)
                {
                    for (int i = 0, count = providerData.Count; i < count; i++)
                    {
                        var data = providerData[i] as FarmHeroSelectData;
                        if (data != null && !Bean<FarmMan>.Instance.IsHeroFarming(data.Hero.cfgId))
                        {
                            var item = list.ItemAt(i) as UIListFarmHeroSelectItem;
                            if (item != null)
                            {
                                return item.btnSelect;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same search as GetButton but clicks the select button of the first match, then
        /// stops.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstEquipButton")
            {
                var providerData = list.GetData() as ListProvider;
                if (providerData != null)
                {
                    for (int i = 0, count = providerData.Count; i < count; i++)
                    {
                        var data = providerData[i] as FarmHeroSelectData;
                        if (data != null && !Bean<FarmMan>.Instance.IsHeroFarming(data.Hero.cfgId))
                        {
                            var item = list.ItemAt(i) as UIListFarmHeroSelectItem;
                            if (item != null)
                            {
                                item.OnSelectClicked();
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One entry in the list. IsFarming is fixed when the list is built, and AreaId and
        /// onHeroSelect are passed through for the list item's use.
        /// </summary>
        public class FarmHeroSelectData
        {
            public DataHero Hero;
            public bool IsFarming;
            public int AreaId;
            public Action<int> onHeroSelect;
        }
    }
}
