/*
 * Event payload naming a faction by id and whether an application to it was added or cancelled.
 */
using System;

namespace CALTAVIA
{
    public class FactionApplicationEventArgs : EventArgs
    {
        public enum Type
        {
            Added,
            Cancelled,
        }

        public long FactionId
        {
            get;
            set;
        }

        public Type EventType
        {
            get;
            set;
        }
    }
}
