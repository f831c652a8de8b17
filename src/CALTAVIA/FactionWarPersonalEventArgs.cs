/*
 * Faction war payload carrying a list of personal records in a public field.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class FactionWarPersonalEventArgs : EventArgs
    {
        public List<DataFactionWarPersonalRecord> personalRecords;
    }
}
