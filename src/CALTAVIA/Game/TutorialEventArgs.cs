/*
 * Event arguments that carry one settable integer tutorial ID.
 */
namespace CALTAVIA.Game
{
    using System;

    public class TutorialEventArgs : EventArgs
    {
        public int TutorialId { get; set; }
    }
}
