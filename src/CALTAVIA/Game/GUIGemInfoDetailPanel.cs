/*
 * Gem detail panel that fills the base attribute, suit and description panes from either an owned
 * gem or a gem config. Each setter stores one source and clears the other, refreshes the panes,
 * sizes the collider widget to the laid-out height and scrolls to the top. The refresh runs before
 * the relayout because the panes' content and visibility decide the height.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIGemInfoDetailPanel : GUIView
    {
        public GUIGemInfoDetailBaseInfos base_pane;
        public GUIGemInfoDetailSuit suit_pane;
        public GUIGemInfoDetailAbstract intro_pane;
        public UIScrollView scroll_view;
        public UIWidget box_collider_widget;
        public VerticalLayout layout;
        /// <summary>
        /// After a setter, only one of dataGem and confGem is non-null. The Refresh methods check
        /// dataGem first and do nothing when both are null, which leaves the panes as they were.
        /// </summary>
        DataItemGem dataGem;
        ConfItemGem confGem;
        public void OnInit()
        {
        }
        public void SetGemDataItem(DataItemGem data)
        {
            this.dataGem = data;
            confGem = null;
            Refresh();
            ReLayout();
            ScrollToTop();
        }

        public void SetGemConfItem(ConfItemGem conf)
        {
            this.confGem = conf;
            dataGem = null;
            Refresh();
            ReLayout();
            ScrollToTop();
        }
        public void Refresh()
        {
            RefreshBaseAttribute();
            RefreshSuit();
            RefreshIntroduction();
        }
        public void ScrollToTop()
        {
            scroll_view.ResetPosition();
        }

        public void RefreshBaseAttribute()
        {
            if (dataGem != null)
            {
                base_pane.SetData(dataGem);
            }
            else if (confGem != null)
            {
                base_pane.SetData(confGem);
            }
        }
        public void RefreshIntroduction()
        {
            if (dataGem!=null)
            {
                intro_pane.SetData(dataGem.Desc);
            }else if(confGem!=null)
            {
                intro_pane.SetData(confGem.Description1);
            }
        }
        private void RefreshSuit()
        {
            if (dataGem != null)
            {
                suit_pane.Refresh(dataGem);
            }else if(confGem!=null)
            {
                suit_pane.Refresh(confGem);
            }
        }
        /// <summary>
        /// layout刷新宽和高，宽度会自动变，高度需要自己设定
        /// </summary>
        public void ReLayout()
        {
            this.layout.Relayout();
            float layout_height = this.layout.GetHeight();
            // The widget height is an int, so the float is truncated; for example, 412.7 becomes
            // 412.
            box_collider_widget.height = (int)layout_height;
        }

    }
}
