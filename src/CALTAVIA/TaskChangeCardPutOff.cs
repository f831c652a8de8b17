/*
 * Sends an empty ChangeCardPutOff request when the remote task begins. On a ChangeCardPutOff_Re
 * reply it passes a new Result to SetFinishAccept without reading any reply field.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskChangeCardPutOff : NetworkCommitTask
    {
        public TaskChangeCardPutOff()
        {
        }

        protected override void RemoteTaskBegin()
        {
           var req = new ChangeCardPutOff();
            
            Send(req, true);
        }

        void OnChangeCardPutOff_Re(ChangeCardPutOff_Re re)
        {
            Result result = new Result();
           
            SetFinishAccept(result);
        }

        public class Result
        {
            public GItem off_card;
        }
    }
}
