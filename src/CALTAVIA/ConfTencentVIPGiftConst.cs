/*
 * Holds one string setting, redirectUrl, for a VIP gift.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("tencentvipgiftconst")]
    public class ConfTencentVIPGiftConst
    {
        public string redirectUrl;
    }
}
