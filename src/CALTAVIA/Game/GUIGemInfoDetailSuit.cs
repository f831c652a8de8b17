/*
 * Shows a gem's suit: a title with the suit name, how many suit pieces count as active and the
 * suit size, then one GUIGemInfoDetailSuitAttrItem per suit condition. Owned gems take the active
 * count from ItemGemMan by uuid, while config entries use 1. The pane hides itself when the gem
 * has no suit or the suit config is missing.
 */
using System.Linq;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIGemInfoDetailSuit : GUIView
    {
        public UILabel suitTitle;
        public DataSetLayout layout;

        /// <summary>
        /// Reused across refreshes; each RefreshSuit replaces its contents with a new list.
        /// </summary>
        readonly ListProvider provider = new ListProvider();

        public void Refresh(DataItemGem gem)
        {
            if (gem.GemConf.suit_id > 0)
            {
                RefreshSuit(gem.GemConf.suit_id, Bean<ItemGemMan>.Instance.GetGemSuitActivedCount(gem.uuid));
            }
            else
            {
                this.SetActiveEx(false);
            }
        }

        public void Refresh(ConfItemGem conf)
        {
            if (conf.suit_id > 0)
            {
                this.RefreshSuit(conf.suit_id, 1);
            }
            else
            {
                this.SetActiveEx(false);
            }
        }
        /// <summary>
        /// Only touches the layout's first item prototype, and only when that prototype is a
        /// GUIGemInfoDetailSuitAttrItem; otherwise nothing changes.
        /// </summary>
        public void SetLayoutItemCellHeight(float height)
        {
            if (layout != null && layout.ItemProtos != null && layout.ItemProtos.Length > 0)
            {
                var item_proto = layout.ItemProtos[0] as GUIGemInfoDetailSuitAttrItem;
                if (item_proto)
                    item_proto.attr_table.CellHeight = height;
            }
        }
        void RefreshSuit(int suitId, int count)
        {
            var conf = Config.Get<ConfItemGemSuit>(suitId);
            if (conf != null)
            {
                var scroll_view = this.GetComponentInChildren<UIScrollView>();
                if (scroll_view)
                    scroll_view.ResetPosition();
                this.SetActiveEx(true);
                if (suitTitle != null)
                    suitTitle.SetTextEx(Locale.L("ui.gem.suit.title", Locale.L(conf.suit_name), count, conf.suit_gems.Length));
                ConfItemGemSuit.ConfGemSuitCondition[] condi = conf.suit_conditions;
                using (var list=TempList<GUIGemInfoDetailSuitAttrItem.SuitDataDisplay>.Alloc())
                {
                    foreach (var c in condi)
                    {
                        list.Add(new GUIGemInfoDetailSuitAttrItem.SuitDataDisplay { Conf = c, SuitCount = count });
                    }
                    // ToList copies the temporary list, so the provider keeps its own data after
                    // the temporary list is disposed at the end of the using block.
                    provider.Set(list.ToList());
                    layout.SetData(provider);
                }
            }
            else
            {
                this.SetActiveEx(false);
                LogMan.Error("@李明，宝石套装id={0}的套装属性并不存在，请检查配置",suitId);
            }
        }

    }
}
