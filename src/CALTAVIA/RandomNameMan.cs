/*
 * Hands out server-supplied random role names one at a time from separate boy and girl queues.
 * When the queue for the requested gender is empty, it fetches a new batch with a TaskRandomName
 * request. Only one request runs at a time, and OnRandomNamesCome tells callers to ask again once
 * a reply arrives.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class RandomNameMan : Bean<RandomNameMan>
    {
        public FFAction OnRandomNamesCome = null;
        public List<String> randomBoyNames = new List<String>();
        public List<String> randomGirlNames = new List<string>();

        NetworkMan net;
        /// <summary>
        /// True while a name request is in flight; GetRandomName then returns an empty string for
        /// either gender.
        /// </summary>
        bool isCommiting = false;

        public override void OnInit()
        {
            net = Bean<NetworkMan>.Instance;
            isCommiting = false;
        }

        public void BroadCastChangeEvent()
        {
            if (OnRandomNamesCome != null) OnRandomNamesCome();
        }

        /// <summary>
        /// 获取一个随机名字，如果没有随机名字了，默认会提交随机名称的许愿
        /// </summary>
        /// <returns></returns>
        public string GetRandomName(bool isBoy,bool needCommitIfNoName = true)
        {
            // An empty string means no name is ready yet; callers wait for OnRandomNamesCome and
            // then call again.
            if(isCommiting) { return ""; }

            if (isBoy)
            {
                //请求男孩名字
                if (randomBoyNames != null && randomBoyNames.Count > 0)
                {
                    // Names are taken from the front of the list and removed, so each name is
                    // given out only once.
                    string ret = randomBoyNames[0];
                    randomBoyNames.RemoveAt(0);
                    return ret;
                }
                else
                {                    
                    if (needCommitIfNoName)
                    {
                        // Set before committing so that repeated calls during the request do not
                        // send duplicate requests.
                        isCommiting = true;
                        CommitRandomName(isBoy);
                    }

                    return "";
                }

            }
            else
            {
                //请求女孩名字
                if (randomGirlNames != null && randomGirlNames.Count > 0)
                {
                    string ret = randomGirlNames[0];
                    randomGirlNames.RemoveAt(0);
                    return ret;
                }
                else
                {
                    if (needCommitIfNoName)
                    {
                        isCommiting = true;
                        CommitRandomName(isBoy);
                    }

                    return "";
                }

            }
        }

        private TaskRandomName CommitRandomName(bool isBoy)
        {
            TaskRandomName task = new TaskRandomName(isBoy);
            task.OnFinish(RecvRandomName);
            net.SyncCommit(task);
            return task;
        }

        private void RecvRandomName(NetworkTask t)
        {
            TaskRandomName task = t as TaskRandomName;
            if (task != null)
            {
                if (task.IsAccpeted)
                {
                    var re = task.GetResult() as TaskRandomName.Result;

                    if (re != null)
                    {
                        // The reply replaces the whole queue for its gender; a null roleNames list
                        // is covered by the null checks in GetRandomName.
                        if (re.isBoy)
                            randomBoyNames = re.roleNames;
                        else
                            randomGirlNames = re.roleNames;
                    }
                }

                // Cleared and broadcast even when the request was rejected, so callers can ask
                // again.
                isCommiting = false;
                BroadCastChangeEvent();
            }
        }
    }
}
