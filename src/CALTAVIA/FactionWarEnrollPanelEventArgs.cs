/*
 * Empty event payload for the faction war enroll panel; it carries no data.
 */
using System;

namespace CALTAVIA
{
    public class FactionWarEnrollPanelEventArgs : EventArgs
    {
    }
}
