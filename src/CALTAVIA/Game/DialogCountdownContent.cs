/*
 * Stores what a countdown dialog element needs: the due time, a text for the idle state, a label
 * customizer and a handler for when the time is reached. The getters return the stored values as
 * they are.
 */
namespace CALTAVIA.Game
{
    using System;

    public class DialogCountdownContent : DialogContent<GUIDialogCountdown>, ICountdownContent
    {
        public long DueTime { get; set; }
        /// <summary>
        /// The constructor does not set this or TextCustomizer, so both stay null until assigned.
        /// </summary>
        public string IdleStateText { get; set; }
        public GUICountdownLabel.PostCustomizer TextCustomizer { get; set; }
        public EventHandler CallbackOnDue { get; set; }

        public DialogCountdownContent(long due, EventHandler onDue)
        {
            DueTime = due;
            CallbackOnDue = onDue;
        }

        public long GetDue()
        {
            return DueTime;
        }

        public string GetIdleText()
        {
            return IdleStateText;
        }

        public GUICountdownLabel.PostCustomizer GetCustomizer()
        {
            return TextCustomizer;
        }

        public void OnTimeDue(object sender, EventArgs e)
        {
            if (CallbackOnDue != null)
            {
                CallbackOnDue(sender, e);
            }
        }
    }
}
