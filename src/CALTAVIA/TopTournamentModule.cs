/*
 * Trial sub-module whose hooks do nothing beyond the login flag that the base OnLoginSuccess sets.
 */
namespace CALTAVIA
{
    public class TopTournamentModule : TrialSubBaseModule
    {
        public override void Init()
        {
        }

        public override void OnLoginSuccess()
        {
            base.OnLoginSuccess();
        }

        public void CommitSyncData()
        {
        }

        public override void UpdateShow()
        {
        }
    }
}
