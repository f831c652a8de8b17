/*
 * Lists ConfCurrency IDs for the role detail panel.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("roleinfoconst")]
    public class ConfRoleInfoConst
    {
        [RefID(dict = typeof(ConfCurrency))]
        public int[] displaycurrencies; // 角色详情面板展示货币
    }
}
