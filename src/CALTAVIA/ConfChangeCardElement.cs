/*
 * Holds display data for one change-card entry: an id marked RefID against ConfItemChangeCard, a
 * Locale name, an optional Locale hint and a Sprite icon path.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("changecardelement")]
    public class ConfChangeCardElement
    {
        [ID]
        [RefID(dict = typeof(ConfItemChangeCard))]
        public int id; //变身卡道具ID
        [Locale]
        public string name; //变身卡名称
        [Locale]
        [Optional]
        public string desc; //变身卡提示
        [Sprite]
        public string icon_path; //变身卡图标
    }
}
