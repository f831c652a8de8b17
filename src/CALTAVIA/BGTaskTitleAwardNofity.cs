/*
 * Forwards the title from each title award notification to OnTitleNotify, skipping it when no
 * handler is attached or the title is null.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskTitleAwardNofity : BackgroundSingletonTask<BGTaskTitleAwardNofity>
    {
        public Action<GTitle> OnTitleNotify;

        private void OnTitleAwardNotify(TitleAwardNotify p)
        {
            if (OnTitleNotify != null)
            {
                if (p.title != null)
                {
                    OnTitleNotify(p.title);
                }
            }
        }
    }
}
