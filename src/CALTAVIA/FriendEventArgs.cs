/*
 * Event arguments that carry one DataFriend value to event handlers.
 */
using System;

namespace CALTAVIA
{
    public class FriendEventArgs : System.EventArgs
    {
        public DataFriend Friend { get; set; }
    }

}
