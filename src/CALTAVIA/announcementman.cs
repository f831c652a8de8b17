/*
 * Parses announcement data received as binary XML into the shared announcement run state and
 * stamps the local receive time when parsing succeeds. When parsing throws, the raw bytes are
 * decoded as UTF-8. Content containing an html tag opens the source url, and anything else is
 * logged with its MD5 and base64 so it can be inspected.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    public class AnnouncementMan : Bean<AnnouncementMan>
    {
        #region alias
        public DataAnnounceRun AnncouncementRun
        {
            get { return Singleton<DataRun>.Instance.announcement; }
        }
        #endregion

        /// <summary>
        /// Returns the literal text "null" when content is absent or decoding throws, so callers
        /// can search the result without a null check.
        /// </summary>
        private string GetOriginalContentString(byte[] content)
        {
            string str = null;
            if (content != null)
            {
                try { str = System.Text.Encoding.UTF8.GetString(content); }
                catch (Exception e)
                {
                    LogMan.Crash("Can't get original content, content length:{0}\n{1}", content.Length, e);
                    str = null;
                }
            }
            return str ?? "null";
        }

        public bool OnRecvAnnouncement(byte[] content, string url)
        {
            try
            {
                // The expected type is taken from the announcementData instance currently stored.
                ConfAnnouncementData data = (ConfAnnouncementData)XMLUtil.ReadFromBinary(content, AnncouncementRun.announcementData.GetType(), "announcementData");
                // A null result leaves the stored data untouched and returns false without logging
                // anything.
                if (data != null)
                {
                    AnncouncementRun.announcementData = data;
                    AnncouncementRun.recvTimestamp = Bean<TimeMan>.Instance.UntrustworthyLocalNow;
                    return true;
                }
            }
            catch (Exception e)
            {
                string origCont = GetOriginalContentString(content);
                if (origCont.Contains("<html>"))
                {
                    Singleton<VirtualUIMan>.Instance.OpenUrl(url);
                }
                else
                {
                    string b64 = Convert.ToBase64String(content);
                    string md5sum = MD5Utils.Md5ToString(MD5Utils.MD5(content));
                    LogMan.Warning("解析公告失败, original content:{0}\n{1}\nmd5:{2}\nbase64:{3}", origCont, e, md5sum, b64);
                }
            }

            return false;
        }
    }
}
