/*
 * Three title tasks, each sending one title id and returning what the reply holds. TaskTitleHide
 * puts its id into a TitleVisible request as the title to show, and returns the shown id from the
 * reply. The put-on and put-off tasks send their id as titleId and return the full title list
 * together with the id now shown.
 */
using System.Collections.Generic;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskTitleHide : NetworkCommitTask
    {
        private int _showTitleId;

        public TaskTitleHide(int titleId)
        {
            _showTitleId = titleId;
        }

        protected override void RemoteTaskBegin()
        {
            TitleVisible p = new TitleVisible();
            // The given id goes out as titleInShow; the shown id in Result is read back from the
            // reply, not taken from this field.
            p.titleInShow = _showTitleId;
            Send(p);
        }

        private void OnTitleVisible_Re(TitleVisible_Re re)
        {
            Result result = new Result();
            result.showTitleId = re.titleInShow;
            SetFinishAccept(result);
        }

        public class Result
        {
            public int showTitleId;
        }
    }


    public class TaskTitlePutOff : NetworkCommitTask
    {
        private int _titleId;

        public TaskTitlePutOff(int titleId)
        {
            _titleId = titleId;
        }

        protected override void RemoteTaskBegin()
        {
            TitlePutOff p = new TitlePutOff();
            p.titleId = _titleId;
            Send(p);
        }

        private void OnTitlePutOff_Re(TitlePutOff_Re re)
        {
            Result result = new Result();
            // Both the full title list and the shown id are taken from the reply rather than
            // derived from the id that was sent.
            result.titles = re.titles;
            result.titleInShow = re.titleInShow;
            SetFinishAccept(result);
        }

        public class Result
        {
            public List<GTitle> titles;
            public int titleInShow;
        }
    }


    public class TaskTitlePutOn : NetworkCommitTask
    {
        private int _titleId;

        public TaskTitlePutOn(int titleId)
        {
            _titleId = titleId;
        }

        protected override void RemoteTaskBegin()
        {
            TitlePutOn p = new TitlePutOn();
            p.titleId = _titleId;
            Send(p);
        }

        private void OnTitlePutOn_Re(TitlePutOn_Re re)
        {
            Result result = new Result();
            result.titles = re.titles;
            result.titleInShow = re.titleInShow;
            SetFinishAccept(result);
        }

        public class Result
        {
            public List<GTitle> titles;
            public int titleInShow;
        }
    }
}
