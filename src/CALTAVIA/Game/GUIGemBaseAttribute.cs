/*
 * Shows a gem's base attributes in one of two ways. Experience-providing gems get an experience
 * line and every attribute row hidden. Other gems get one row per base attribute, filled from the
 * top, with unused rows hidden. Two SetValues overloads do the same work, one from a DataItemGem
 * instance and one from a ConfItemGem plus a level. attrNames and attrValues are parallel arrays
 * indexed together, so attrValues must be at least as long as attrNames.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    ///宝石基础属性显示，与宝石详情中的'基础属性：up over .......'类似， 只不过这里无包裹文字，样式也不同
    /// </summary>
    public class GUIGemBaseAttribute : GUIView
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        public UILabel[] attrNames;

        /// <summary>
        /// 属性值
        /// </summary>
        public UILabel[] attrValues;

        /// <summary>
        /// "经验提供"标语
        /// </summary>
        public UILabel expProvider;

        /// <summary>
        /// 经验值
        /// </summary>
        public UILabel exp;

        /// <summary>
        /// 垂直布局
        /// </summary>
        public VerticalLayout layout;

        /// <summary>
        /// 通过宝石设置内容。供除宝石图鉴界面外的所有界面使用。
        /// </summary>
        /// <param name="gem"></param>
        public void SetValues(DataItemGem gem)
        {
            // A null gem changes nothing and skips the relayout. The config overload, by contrast,
            // still relays out when conf is null.
            if (null != gem)
            {
                //该宝石为经验提供类型:
                if (gem.IsExpProvider())
                {
                    int index, length;

                    //隐藏属性显示:
                    for (index = 0, length = attrNames.Length; index < length; index++)
                    {
                        attrNames[index].SetActiveEx(false);
                        attrValues[index].SetActiveEx(false);
                    }

                    //经验显示:
                    expProvider.SetActiveEx(true);
                    expProvider.SetTextEx(Locale.L("ui.common.bonus.name.exp"));

                    exp.SetActiveEx(true);
                    // The experience value comes from the gem's config entry.
                    exp.SetTextEx(gem.GemConf.exp);
                }

                //该宝石为属性提供类型:
                else
                {
                    //隐藏经验显示:
                    expProvider.SetActiveEx(false);
                    exp.SetActiveEx(false);

                    int index, length;
                    // Rows are filled up to the smaller of the row count and the attribute count.
                    // With 3 rows and 2 attributes, rows 0 and 1 are filled and row 2 is hidden;
                    // attributes beyond the row count are not shown.
                    for (index = 0, length = attrNames.Length; index < length; index++)
                    {
                        //初始化宝石属性:
                        if (index < gem.GetBaseAttrCount())
                        {
                            attrNames[index].SetActiveEx(true);
                            attrValues[index].SetActiveEx(true);

                            attrNames[index].SetTextEx(gem.GetBaseAttrName(index));
                            attrValues[index].SetTextEx(gem.GetBaseAttrValueStr(index));
                        }

                        //隐藏不用的属性行:
                        else
                        {
                            attrNames[index].SetActiveEx(false);
                            attrValues[index].SetActiveEx(false);
                        }
                    }
                }

                //布局调整:
                if (layout) layout.Relayout();
            }
        }

        /// <summary>
        /// 通过配置信息设置内容。只允许宝石图鉴界面使用。
        /// </summary>
        /// <param name="conf"></param>
        /// <param name="level"></param>
        public void SetValues(ConfItemGem conf, int level)
        {
            if (null != conf)
            {
                //该宝石为经验提供类型:
                if(DataItemGem.IsExpProvider(conf))
                {
                    //经验显示:
                    expProvider.SetActiveEx(true);
                    expProvider.SetTextEx(Locale.L("ui.common.bonus.name.exp"));

                    exp.SetActiveEx(true);
                    // Same as the instance overload, but read straight from the config.
                    exp.SetTextEx(conf.exp);

                    //隐藏属性显示:
                    int i, len;
                    for(i = 0, len = attrNames.Length; i < len; i ++)
                    {
                        attrNames[i].SetActiveEx(false);
                        attrValues[i].SetActiveEx(false);
                    }
                }
                else
                {
                    //隐藏经验值显示:
                    expProvider.SetActiveEx(false);
                    exp.SetActiveEx(false);

                    int index, length;
                    // Here the attribute count is conf.attr_values.Length, and static helpers
                    // format each value for the given level.
                    for (index = 0, length = attrNames.Length; index < length; index++)
                    {
                        //初始化宝石属性:
                        if (index < conf.attr_values.Length)
                        {
                            attrNames[index].SetActiveEx(true);
                            attrValues[index].SetActiveEx(true);

                            attrNames[index].SetTextEx(DataItemGem.GetBaseAttrName(conf, index));
                            attrValues[index].SetTextEx(DataItemGem.GetBaseAttrValueStr(conf, index, level));
                        }

                        //隐藏不用的属性行:
                        else
                        {
                            attrNames[index].SetActiveEx(false);
                            attrValues[index].SetActiveEx(false);
                        }
                    }
                }
            }

            //布局调整:
            if (layout) layout.Relayout();
        }
    }
}
