/*
 * Event payload carrying a list of faction chat items, each typed as BaseChatItemData.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class FactionChatEventArgs : EventArgs
    {
        public List<BaseChatItemData> ChatData
        {
            get;
            set;
        }
    }
}
