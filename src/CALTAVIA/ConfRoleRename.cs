/*
 * Maps a rename count, used as the row ID, to its cost list.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("rolerename")]
    public class ConfRoleRename
    {
        [ID]
        public int rename_count; // 角色改名次数

        public ConfCost[] costs;
    }
}
