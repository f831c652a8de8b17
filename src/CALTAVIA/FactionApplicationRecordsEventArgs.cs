/*
 * Holds a list of faction application records; unlike the other payloads here, it does not derive
 * from EventArgs.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class FactionApplicationRecordsEventArgs
    {
        public List<DataFactionApplyRecord> Records
        {
            get;
            set;
        }
    }
}
