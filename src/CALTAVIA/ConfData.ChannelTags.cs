/*
 * Builds a lookup of channel tag entries keyed by tag, starting from every loaded
 * ConfServerChannelTag value.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// 频道
    /// </summary>
    [Serializable]
    [XmlType("channeltags")]
    public class ConfServerChannelTag
    {
        /// <summary>
        /// 渠道标签
        /// </summary>
        public string tag;
        /// <summary>
        /// 服务器传过来的渠道名
        /// </summary>
        public string serverChannelName;
        /// <summary>
        /// id
        /// </summary>
        [ID]
        public int id;

        /// <summary>
        /// 构建映射
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, ConfServerChannelTag> BuildMap()
        {
            var map = new Dictionary<string, ConfServerChannelTag>();
            // Null entries are skipped. Dictionary.Add throws ArgumentException when two entries
            // share a tag, and ArgumentNullException when a tag is null.
            foreach (var v in Config.ReadFullDict<ConfServerChannelTag>().Values)
                if (v != null)
                    map.Add(v.tag, v);
            // A fresh dictionary is built on every call; nothing is cached here.
            return map;
        }
    }
}
