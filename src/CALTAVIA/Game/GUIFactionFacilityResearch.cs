/*
 * Builds and shows the faction research tech tree. Each tech in FactionResearchMan's data whose
 * config is a Normal or Cross node becomes a clone of a template, placed on a grid by its column
 * and row. A line item is then created for every prerequisite link between two shown techs.
 * InitData must run before InitUI because InitUI positions items using the cell size that InitData
 * computes. On refresh, every item and line is updated and the view scrolls toward the furthest
 * unlocked column. Tech data changes from the manager refresh the tree with the newly unlocked
 * ids. The 3D cabins scene is preloaded, loaded on show and destroyed on hide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionFacilityResearch : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdFactionFacilityResearchMain)
            {
            }
        }

		/// <summary>
		/// The currency-bar command for this window. It selects the faction-tech currency layout.
		/// </summary>
		public class CmdCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdCommonCurrency() : base(CmdID.CmdFactionFacilityResearchCurrency)
			{
				info = GUICommonCurrency.LayoutFactionTech;
			}
		}

        public UILabel titleResearch;
        public Collider btnHelp;
        public GUIFactionFacilityResearchTech techTamplate;
        public GUIFactionFacilityResearchTech techTemplateCross;
        public GUIFactionFacilityResearchTechLine techLineTamplate;
        public UIScrollViewEx scrollView;
        public Transform transformBody;

        const string LocaleResearchTitle = "ui.faction.research.title.tech";
        /// <summary>
        /// Set on every show and cleared at the end of the next RefreshAll. Items therefore get the
        /// effect flag only on the first refresh after the window appears.
        /// </summary>
        bool needShowEffect = false;

        /// <summary>
        /// The scroll offset at which the first grid column appears centred in the panel.
        /// </summary>
        float initOffsetX;
        /// <summary>
        /// The grid cell size, made of the template widget size plus configured spacing.
        /// </summary>
        int techItemWidth;
        int techItemHeight;

        List<GUIFactionFacilityResearchTech> techList;
        List<GUIFactionFacilityResearchTechLine> techLineList;

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            base.OnPreloadBeforeShow(operations);

            GUIFactionCabins3D.PreloadBeforeShow(operations);
        }

        protected override void OnInit()
        {
            btnHelp.SetActiveEx(false);
            InitData();
            InitUI();
        }

        protected override void OnRefresh()
        {
            RefreshLocaleText();
            RefreshAll(null);
            ScrollToItem();
        }

        /// <summary>
        /// Each line and item gets its own Clear call before the lists are emptied.
        /// </summary>
        protected override void OnBeforeDestroy()
        {
            var lineCount = techLineList.Count;
            for(var i = 0; i < lineCount; ++i)
            {
                techLineList[i].Clear();
            }

            techLineList.Clear();

            var techCount = techList.Count;
            for(var i = 0; i < techCount; ++i)
            {
                techList[i].Clear();
            }

            techList.Clear();
        }

        protected override void OnShow()
        {
            RegisterManEvents();
            // The effect flag is raised after the manager subscription is added, ready for the
            // refresh that follows.
            needShowEffect = true;

            GUIFactionCabins3D.LoadScene(this);
            GUIFactionCabins3D.MoveToCameraIndex(4);

        }

        protected override void OnHide()
        {
            UnRegisterManEvents();

            GUIFactionCabins3D.Destroy();
        }

		void RegisterManEvents()
		{
			var man = Bean<FactionResearchMan>.Instance;
			man.OnTechDataChanged += OnTechDataChanged;
		}
		
		void UnRegisterManEvents()
		{
			var man = Bean<FactionResearchMan>.Instance;
			man.OnTechDataChanged -= OnTechDataChanged;
		}



        void InitData()
        {
            var confFactionResearch = Config.Get<ConfFactionResearchConst>();

            // For example, a 100-wide template with a configured x spacing of 20 gives a 120-wide
            // cell.
            techItemWidth = techTamplate.widgetTech.width + confFactionResearch.tech_icon_space_x;
            techItemHeight = techTamplate.widgetTech.height + confFactionResearch.tech_icon_space_y;

            // This centres one cell in the panel, then shifts by the body's x. A 600-wide panel
            // with 120-wide cells gives (600 - 120) / 2 = 240, plus the body's x.
            initOffsetX = (scrollView.panel.width - techItemWidth) / 2f;
            initOffsetX += transformBody.localPosition.x;
        }

        void InitUI()
        {
            var pos = transformBody.localPosition;
            // Only the body's y changes here, and it is derived from the cell height. Its x and z
            // are kept.
            transformBody.localPosition = new Vector3(pos.x, techItemHeight - 54, pos.z);

            techList = new List<GUIFactionFacilityResearchTech>();
            techLineList = new List<GUIFactionFacilityResearchTechLine>();

            // Items are created in the dictionary's enumeration order. Techs with no config, and
            // nodes that CreateTechItem rejects, produce no item.
            var pair = Bean<FactionResearchMan>.Instance.Data.FactionTeches.Values.GetEnumerator();
            while(pair.MoveNext())
            {
                var techData = pair.Current;
                var techConf = techData.TechConf;
                if (techConf != null)
                {
                    var techItem = CreateTechItem(techConf);
                    if (techItem != null)
                    {
                        techList.Add(techItem);
                    }
                }
            }

            // The templates are hidden only after all items are cloned. Unity's Instantiate copies
            // the active state, so clones made from a hidden template would start inactive.
            techTemplateCross.SetActiveEx(false);
            techTamplate.SetActiveEx(false);

            var techItemCount = techList.Count;
            for (var i = 0;i < techItemCount; ++i)
            {
                var techItem = techList[i];
                // For every shown tech, each prerequisite that is also shown gets a line running
                // from the prerequisite to the tech. A prerequisite with no item gets no line.
                var techData = Bean<FactionResearchMan>.Instance.GetTechDataByID(techItem.TechID);
                if (techData != null)
                {
                    var ConfFactionResearchPreTechInfos = techData.PreTechInfos;
                    if (ConfFactionResearchPreTechInfos != null)
                    {
                        var preTechInfosCount = ConfFactionResearchPreTechInfos.Length;
                        for (var j = 0; j < preTechInfosCount; ++j)
                        {
                            var preTechItem = GetTechItemByID(ConfFactionResearchPreTechInfos[j].pre_tech_id);
                            if (null != preTechItem)
                            {
                                techLineList.Add(CreateTechLineItem(preTechItem, techItem));
                            }
                        }
                    }
                }
            }
        }

        void RefreshLocaleText()
        {
            UIExtension.SetTextEx(this.titleResearch, Locale.L(LocaleResearchTitle));
        }

        /// <summary>
        /// OnRefresh passes null here, and OnTechDataChanged passes the ids the manager reports as
        /// newly unlocked. Items are refreshed before lines.
        /// </summary>
        void RefreshAll(List<int> newUnlockTechs)
        {
            var techCount = techList.Count;
            for (var i = 0;i < techCount; ++i)
            {
                techList[i].Refresh(newUnlockTechs, needShowEffect);
            }

            var techLineCount = techLineList.Count;
            for (var i = 0; i < techLineCount; ++i)
			{
				techLineList[i].Refresh(newUnlockTechs);
			}

            needShowEffect = false;
        }

        void ScrollToItem()
        {
            // Disabling the SpringPanel stops any running spring motion before the scroll view is
            // reset.
            SpringPanel spring = scrollView.gameObject.GetComponent<SpringPanel>();
            if (null != spring)
            {
                spring.enabled = false;
            }
            scrollView.ResetPosition();

            var maxColull = Bean<FactionResearchMan>.Instance.Data.UnlockTechAtMaxColumn();

            // xMin is the offset of the left edge of the furthest unlocked column. xMax is the
            // offset at which that column's right edge meets the panel's right edge.
            var xMin = initOffsetX + (maxColull - 1) * techItemWidth;
            var xMax = xMin + techItemWidth - scrollView.panel.width;

            // With initOffsetX 240, 120-wide cells, a 600-wide panel and furthest column 3, xMin =
            // 480 and xMax = 0. A clip offset of 500 moves the view by 20, a clip offset of -10
            // moves it by -10, and anything between 0 and 480 is left alone.
            if(scrollView.panel.clipOffset.x > xMin)
            {
                scrollView.MoveRelative(new Vector3(scrollView.panel.clipOffset.x - xMin, 0, 0));
            }
            else if(scrollView.panel.clipOffset.x < xMax)
            {
                scrollView.MoveRelative(new Vector3(scrollView.panel.clipOffset.x - xMax, 0, 0));
            }
        }

        GUIFactionFacilityResearchTech CreateTechItem(ConfFactionResearchTech techConf)
        {
            GameObject gameObject = null;
            // Node types other than Normal and Cross instantiate nothing and return null, which
            // InitUI then leaves out of the list.
            if (techConf.node_type == ConfFactionResearchTech.TechNodeType.Normal)
            {
                gameObject = GameObject.Instantiate(techTamplate.gameObject);
            }
            else if (techConf.node_type == ConfFactionResearchTech.TechNodeType.Cross)
            {
                gameObject = GameObject.Instantiate(techTemplateCross.gameObject);
            }
            if (gameObject == null)
            {
                LogMan.Error("CreateTechItem called but GameObject.Instantiate(techTamplate.gameObject) is null!");
                return null;
            }

            var tech = gameObject.GetComponent<GUIFactionFacilityResearchTech>();
            tech.Init(techConf);

            CommonTools.SetParent(tech.transform, transformBody);
            // Columns and rows are counted from 1, and rows go downward. Column 1, row 1 sits at
            // the origin, while column 3, row 2 with 120-wide cells sits at (240, -cell height).
            tech.transform.localPosition = new Vector3((techConf.position_column - 1) * techItemWidth, -(techConf.position_row - 1) * techItemHeight, 0);

            return tech;
        }

        GUIFactionFacilityResearchTechLine CreateTechLineItem(GUIFactionFacilityResearchTech start, GUIFactionFacilityResearchTech end)
        {
            GameObject gameObject = null;
            // The first line reuses the line template object itself. Every later line is a fresh
            // clone of it.
            if (this.techLineList.Count == 0)
            {
                gameObject = this.techLineTamplate.gameObject;
            }
            else
            {
                gameObject = GameObject.Instantiate(this.techLineTamplate.gameObject);
            }
            if (gameObject == null)
            {
                LogMan.Error("CreateTechLineItem called but GameObject.Instantiate(techLineTamplate.gameObject) is null!");
                return null;
            }

            var tech = gameObject.GetComponent<GUIFactionFacilityResearchTechLine>();
            CommonTools.SetParent(tech.transform, this.transformBody);
            // The item is parented under the body before Init receives the two endpoint techs.
            tech.Init(start, end);

            return tech;
        }

        GUIFactionFacilityResearchTech GetTechItemByID(int techID)
        {
            // Returns the first item whose TechID matches, or null when none does.
            return techList.Find(techItem =>
            {
                return techItem.TechID == techID;
            });
        }

		public void OnTechDataChanged(List<int> newUnlockTechs)
		{
			RefreshAll(newUnlockTechs);
		}
    }
}
