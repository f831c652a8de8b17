/*
 * Uploads the whole tutorial history. The constructor asserts the data is non-null,
 * RemoteTaskBegin serializes it with ToOctets, and the reply's octets are decoded into a new
 * DataTutorialHistory. Callers therefore receive the server's version, not the object they passed
 * in.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using CALTAVIA;

namespace CALTAVIA{
    public class TaskTutorialSet : NetworkCommitTask
    {
        readonly DataTutorialHistory data;

        public TaskTutorialSet(DataTutorialHistory data)
        {
            Global.Assert(data != null);

            this.data = data;
        }

        protected override void RemoteTaskBegin()
        {
            TutorialSet param = new TutorialSet();
            param.tutorial = data.ToOctets(); 
            Send(param, true, false);

        }
    
        private void OnTutorialSet_Re(TutorialSet_Re p)
        {
            var result = new Result();
            result.tuturial = new DataTutorialHistory(p.tutorial);
            SetFinishAccept(result);
        }



        public class Result
        {
            public DataTutorialHistory tuturial;
        }
    }
}
