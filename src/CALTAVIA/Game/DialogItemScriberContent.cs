/*
 * Content for the item display dialog control, holding an item config, a count, a display name and
 * a description text. Each constructor overload fills in the values it is not given from defaults
 * and passes all four to Set. The defaults are the config from Config by id, the count from the
 * main pack in the item manager, and the text from the item's localized desc1. The interface
 * properties read these stored values, so they work before a control is bound.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 道具展示栏的Content, 预先组织的道具展示栏使用的Content数据
    /// </summary>
    public class DialogItemScriberContent : DialogContent<GUIDialogItemScriber>, IItemScriberContent
    {
        /// <summary>
        /// <para>直接初始化时，如果配置表中没有此道具Id，控制指针的显示内容会清空。和通过Content修改时的表现相同</para>
        /// <para>使用的是Config.Item去获取道具信息，如果要使用其他表但带有道具id的道具，请自行组织数据到DialogItemScriberContent(ConfItem conf, int count, string text)做显示。</para>
        /// </summary>
        /// <param name="itemId">道具的id</param>
        public DialogItemScriberContent(int itemId)
        {
            ConfItem conf = GetItemConfig(itemId); // 获取ConfItem
            int count = GetCount(itemId); // 获取此道具的数量
            string text = GetDefaultText(conf); // 获取默认的text

            // A missing id gives a null config, and Set then stores an empty name; the count is
            // still looked up by the raw id.
            Set(conf, count, text);
        }

        public DialogItemScriberContent(ConfItem conf)
        {
            // The count is taken from the config's id, or is 0 when the config is null.
            int count = GetCount(conf);
            string text = GetDefaultText(conf);

            Set(conf, count, text);
        }

        /// <summary>
        /// <para>直接初始化时，如果配置表中没有此道具Id，控制指针的显示内容会清空。和通过Content修改时的表现相同</para>
        /// <para>使用的是Config.Item去获取道具信息，如果要使用其他表但带有道具id的道具，请自行组织数据到DialogItemScriberContent(ConfItem conf, int count, string text)做显示。</para>
        /// </summary>
        /// <param name="itemId">道具的id</param>
        /// <param name="count">剩余道具数量</param>
        public DialogItemScriberContent(int itemId, int count)
        {
            ConfItem conf = GetItemConfig(itemId);
            string text = GetDefaultText(conf);

            Set(conf, count, text);
        }

        public DialogItemScriberContent(ConfItem conf, int count)
        {
            string text = GetDefaultText(conf); // 获取默认的text

            Set(conf, count, text);
        }

        /// <summary>
        /// <para>直接初始化时，如果配置表中没有此道具Id，控制指针的显示内容会清空。和通过Content修改时的表现相同</para>
        /// <para>使用的是Config.Item去获取道具信息，如果要使用其他表但带有道具id的道具，请自行组织数据到DialogItemScriberContent(ConfItem conf, int count, string text)做显示。</para>
        /// </summary>
        /// <param name="itemId">道具的id</param>
        /// <param name="text">道具的描述文字，默认使用ConfItem.desc1(带富文本描述)</param>
        public DialogItemScriberContent(int itemId, string text)
        {
            ConfItem conf = GetItemConfig(itemId);
            int count = GetCount(itemId);

            Set(conf, count, text);
        }

        public DialogItemScriberContent(ConfItem conf, string text)
        {
            int count = GetCount(conf);

            Set(conf, count, text);
        }

        /// <summary>
        /// <para>直接初始化时，如果配置表中没有此道具Id，控制指针的显示内容会清空。和通过Content修改时的表现相同</para>
        /// <para>使用的是Config.Item去获取道具信息，如果要使用其他表但带有道具id的道具，请自行组织数据到DialogItemScriberContent(ConfItem conf, int count, string text)做显示。</para>
        /// </summary>
        /// <param name="itemId">道具的id</param>
        /// <param name="count">剩余道具数量</param>
        /// <param name="text">道具的描述文字</param>
        public DialogItemScriberContent(int itemId, int count, string text)
        {
            // Here neither count nor text is defaulted; only the config is looked up.
            Set(GetItemConfig(itemId), count, text);
        }

        public DialogItemScriberContent(ConfItem conf, int count, string text)
        {
            Set(conf, count, text);
        }

        /// <summary>
        /// 需要立刻效果的函数，此时Control不一定初始化完成了
        /// </summary>
        /// <param name="conf">配置表数据</param>
        /// <param name="count">剩余道具数量</param>
        /// <param name="text">道具的描述文字</param>
        private void Set(ConfItem conf, int count, string text)
        {
            // The name comes from NameWithColor and is an empty string for a null config; count
            // and text are stored as given, even when the config is null.
            Conf = conf;
            ItemCount = count;
            ItemName = conf == null ? string.Empty : conf.NameWithColor;
            DescriptionText = text;
        }

        private ConfItem GetItemConfig(int itemId)
        {
            ConfItem conf = Config.Get<ConfItem>(itemId, true);
            return conf;
        }

        private int GetCount(int itemId)
        {
            return Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, itemId);
        }

        private int GetCount(ConfItem conf)
        {
            // This routes through the id overload, so both paths read the same main pack count.
            return conf == null ? 0 : GetCount(conf.id);
        }

        private string GetDefaultText(ConfItem conf)
        {
            // 默认使用的是道具的描述
            return conf == null ? string.Empty : Locale.L(conf.desc1);
        }

        /// <summary>
        /// The explicit IScriberContent member exposes the same config as an object for callers
        /// that only know the base interface.
        /// </summary>
        object IScriberContent.IconData
        {
            get { return IconData; }
        }

        public ConfItem IconData
        {
            get { return Conf; }
        }

        public string Name
        {
            get { return ItemName; }
        }

        public string Text
        {
            get { return DescriptionText; }
        }

        public int Count
        {
            get { return ItemCount; }
        }

        /// <summary>
        /// The backing values have protected setters, so only this class and its subclasses can
        /// change what the public read-only properties return.
        /// </summary>
        protected ConfItem Conf { get; set; }

        protected int ItemCount { get; set; }

        protected string ItemName { get; set; }

        protected string DescriptionText { get; set; }
    }
}
