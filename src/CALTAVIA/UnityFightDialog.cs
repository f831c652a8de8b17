using UnityEngine;
using CALTAVIA;
using CALTAVIA.Fight;

namespace CALTAVIA
{
    /// <summary>
    /// Adapts a Dialogue to IFightDialog. A null dialogue counts as finished and Finish then does
    /// nothing; otherwise the calls map to the dialogue's Finished and Stop.
    /// </summary>
    public class UnityFightDialog : IFightDialog
    {
        private readonly Dialogue ui;

        public UnityFightDialog(Dialogue ui)
        {
            this.ui = ui;
        }

        public bool IsFinished
        {
            get
            {
                if (ui != null)
                    return ui.Finished;
                return true;
            }
        }

        public void Finish()
        {
            if (ui != null)
                ui.Stop();
        }
    }
}
