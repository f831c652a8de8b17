/*
 * Shows one cabin page at a time in the faction facilities view and skips any page with no active
 * cabins. OnInit applies the config pages to the serialized pages, hides them all and wires the
 * buttons. OnShow applies the config again when the faction id has changed, then lets each page
 * refresh. Every page change goes through the CurrentIndex setter, which hides the old page, wraps
 * the index, shows the new page, re-highlights the buttons and moves the cross-server war entrance
 * next to the new page's war cabin. Buttons count only pages that currently have active cabins.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 侍从室分页管理器
    /// <br/>管理侍从室不同分页的创建、显示、隐藏等以及相关分页头像渲染至纹理
    /// </summary>
    public class GUIFactionFacilitiesPaginator : GUIView
    {
        public GUIFactionFacilitiesPaginator()
        {
            // A factionId of 0 means that the first OnShow with any other id applies the config
            // again; an index of -1 means no page has been shown yet.
            factionId = 0;
            currentIndex = -1;
        }

        /// <summary>
        /// Stays 0 until OnInit sets it to the number of serialized pages; navigation loops use it
        /// as their bound.
        /// </summary>
        public int PageLength { get; private set; }

        public int CurrentIndex
        {
            get
            {
                return currentIndex;
            }
            private set
            {
                //不允许连续设置相同索引
                if (currentIndex == value)
                    return;

                GUIFactionCabinPage currentPage;
                
                //隐藏之前一页
                currentPage = pages.GetItemEx(currentIndex);
                if (currentPage != null && currentPage.Active)
                    currentPage.Hide();

                // With no pages, the old page is hidden but currentIndex keeps its previous value.
                if (PageLength <= 0)
                    return;

                //修正索引
                if (value < 0 || value >= PageLength)
                {
                    // Wraps the index: with 4 pages, -1 % 4 is -1 and adding 4 gives 3; a value of
                    // 5 gives 1.
                    value = value % PageLength;

                    if (value < 0)
                        value += PageLength;
                }

                currentIndex = value;

                //显示新一页
                currentPage = pages.GetItemEx(currentIndex);
                if (currentPage != null && !currentPage.Active)
                    currentPage.Show();

                //设置按钮状态
                SetButtonState();

                if (xServerFactionWarEntrance == null)
                    return;

                // The entrance is placed next to the transform that the new page returns for its
                // FactionWar cabin.
                var cabinFlagTransform = currentPage.FindCabin(FactionCabinFunctionality.FactionWar);
                xServerFactionWarEntrance.SetNextTo(cabinFlagTransform);
            }
        }

        /// <summary>
        /// 当前展示的页面
        /// </summary>
        public GUIFactionCabinPage CurrentPage
        {
            get { return pages.GetItemEx(CurrentIndex); }
        }

        public void OnInit()
        {
            if(xServerFactionWarEntrance != null)
                xServerFactionWarEntrance.OnInit();

            AssignPageConfig();
            
            int length;
            // PageLength is fixed here, so pages added to the array later are never counted.
            PageLength = length = pages == null ? 0 : pages.Length;
            
            //隐藏所有分页
            for (int i = 0; i < length; ++i)
                pages[i].Hide();

            //初始化按钮
            length = 0;
            if (buttons != null)
                length = buttons.Length;

            for (int i = 0; i < length; ++i)
            {
                GUIFactionFacilitiesPaginatorButton button = buttons[i];
                if (button == null)
                    continue;

                //将按钮按下事件加入响应
                button.Clicked += new System.EventHandler(OnButtonClicked);
                //当前不激活按钮
                button.Active = false;
            }
        }

        public void OnShow()
        {
            if(xServerFactionWarEntrance != null)
                xServerFactionWarEntrance.OnShow();
            
            if (!Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
                return;

            long id = Bean<LocalUserFactionMan>.Instance.FactionId;
            if (id != factionId)
            {
                factionId = id;
                AssignPageConfig();
            }
            
            foreach (GUIFactionCabinPage page in pages)
            {
                if (page == null)
                    continue;
                
                //显示之后再以最新的消息数据进行可见状态的设置
                page.OnShow();
            }
        }

        public void OnHide()
        {
            if(xServerFactionWarEntrance != null)
                xServerFactionWarEntrance.OnHide();
        }

        public bool IsCabinsActiveAtPage(int index)
        {
            GUIFactionCabinPage page = pages.GetItemEx(index);
            // A page counts as active only when it exists and has at least one active cabin;
            // missing or empty pages return false.
            return (page != null && page.ActiveCabinCount > 0);
        }

        public int HeadsupAtPage(int index)
        {
            GUIFactionCabinPage page = pages.GetItemEx(index);
            // A missing page reports 0.
            return (page == null ? 0 : page.Headsup);
        }

        public void TurnForward()
        {
            //修改当前索引以达到展示前一页的目的
            for (int i = CurrentIndex + 1; i < PageLength; ++i)
                if (TryShowPageAt(i)) return;
            for (int i = 0; i < CurrentIndex; ++i)
                if (TryShowPageAt(i)) return;
        }

        public void TurnBackward()
        {
            //修改当前索引以达到展示后一页的目的
            for (int i = CurrentIndex - 1; i >= 0; --i)
                if (TryShowPageAt(i)) return;
            for (int i = PageLength - 1; i > CurrentIndex; --i)
                if (TryShowPageAt(i)) return;
        }
        
        public void TurnToFirstPage()
        {
            //修改当前索引以达到展示首个可显示页面的目的
            for (int i = 0; i < PageLength; ++i)
                if (TryShowPageAt(i)) return;
            // When no page can be shown, index 0 is set anyway; if the index is already 0, the
            // setter returns early and changes nothing.
            CurrentIndex = 0;
        }
        
        public void UpdateCurrentPage()
        {
            GUIFactionCabinPage currentPage = pages.GetItemEx(CurrentIndex);
            if (currentPage == null)
                return;
        
            currentPage.UpdateInfo();
        }

        public bool TryShowPageAt(int index)
        {
            GUIFactionCabinPage page = pages.GetItemEx(index);
            // Each check refreshes the page it looks at, so every probe during a search calls
            // UpdateInfo on that page.
            if (CanShowPage(page))
            {
                CurrentIndex = index;
                return true;
            }

            return false;
        }

        private void OnButtonClicked(object sender, System.EventArgs e)
        {
            // The button's position in the array counts only pages with active cabins, matching
            // the highlighting in SetButtonState, so buttons and pages must be in the same order.
            if (!enableButtonClick || buttons == null) return;
            
            GUIFactionFacilitiesPaginatorButton button = sender as GUIFactionFacilitiesPaginatorButton;
            if (button == null)
                return;

            int index = System.Array.IndexOf(buttons, button);
            if (index < 0)
                return;

            //修改当前展示页
            for (int i = 0; i < PageLength; ++i)
            {
                if (!IsCabinsActiveAtPage(i))
                    continue;
                // Example: if page 0 has cabins, page 1 has none and page 2 has cabins, button 1
                // skips page 0 by counting down to 0, passes over page 1, and shows page 2.
                if (index-- == 0)
                {
                    TryShowPageAt(i);
                    return;
                }
            }
        }

        private bool CanShowPage(GUIFactionCabinPage page)
        {
            if (page == null)
                return false;
            // The page is refreshed before its count is read, so the decision uses current data
            // rather than the count from the last update.
            page.UpdateInfo();
            return page.ActiveCabinCount > 0;
        }

        private void AssignPageConfig()
        {
            ConfFactionCabinPage[] confs; 
            int cfgLen;
            int pageLen;
            
            confs = Config.factionaircraftdisplay.pages;
            cfgLen = (confs == null ? 0 : confs.Length);
            pageLen = (pages == null ? 0 : pages.Length);

            // Configs and pages are paired by position up to the shorter of the two arrays; any
            // extra pages keep their previous config.
            int length = (cfgLen < pageLen ? cfgLen : pageLen);

            for (int i = 0; i < length; ++i)
            {
                GUIFactionCabinPage page = pages[i];
                if (page == null)
                    continue;

                page.Conf = confs[i];
                page.Setup();
            }
        }

        private void SetButtonState()
        {
            //调整相对索引到chushi页的索引的维持按钮切换的灵活状态
            int repair = 0;
            // Example: active counts [2,0,3,0,1] with currentIndex 2: one empty page lies before
            // it, so idx is 1; one more empty page lies after it, so repair becomes 2 and the
            // status shows 5 - 2 = 3 pages, with button 1 highlighted.
            for (int i = 0; i < currentIndex; ++i)
                if (pages[i] == null || pages[i].ActiveCabinCount <= 0)
                    repair++;
            int idx = currentIndex- repair;
            for (int i = currentIndex + 1; i < PageLength; ++i)
                if (pages[i] == null || pages[i].ActiveCabinCount <= 0)
                    repair++;
            
            //设置页面标识
            if (transformStatus != null) transformStatus.SetStatus((PageLength - repair).ToString(), true);

            //设置按钮状态
            int length;
            length = 0;
            if (buttons != null)
                length = buttons.Length;

            for (int i = 0; i < length; ++i)
            {
                GUIFactionFacilitiesPaginatorButton button = buttons[i];
                if (button == null)
                    continue;

                //必须能显示该分页中有被设施占据的部分
                button.Active = (i == idx);
            }
        }
        
        [UnityEngine.SerializeField]
        private GUIFactionCabinPage[] pages;

        [UnityEngine.SerializeField]
        private CALTAVIA.Unity.UITransformStatus transformStatus;

        [UnityEngine.SerializeField]
        private GUIFactionFacilitiesPaginatorButton[] buttons;

        [UnityEngine.SerializeField]
        private bool enableButtonClick = true;
        
        [UnityEngine.SerializeField]
        private GUICrossServerFactionWarEntrance xServerFactionWarEntrance;

        /// <summary>
        /// Faction whose config was last applied; OnShow compares it with the user's current
        /// faction id.
        /// </summary>
        private long factionId;
        /// <summary>
        /// Backing field for CurrentIndex; read directly by SetButtonState so that reading it does
        /// not go through the setter.
        /// </summary>
        private int currentIndex;

        #region UserGuideTemp
        public UnityEngine.GameObject GetButton(string buttonAlias, int param)
        {
            // Only the "ClickBtnFacility" alias is handled, and it is passed on to the current
            // page; any other alias, or no current page, returns null.
            if (buttonAlias == "ClickBtnFacility")
            {
                GUIFactionCabinPage page = CurrentPage;
                if (page != null)
                {
                    return page.GetButton(buttonAlias, param);
                }
            }
            return null;
        }

        public void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnFacility")
            {
            }
        }
        #endregion
    }
}
