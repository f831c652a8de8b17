/*
 * Describes another player for display: identity, appearance, server, text lines shown in the UI
 * and a list of hero summaries. The copy constructor delegates to CopyFrom. CopyFrom builds a new
 * hero list whose entries are new DataSimpleHeroInfo objects made from each source entry, keeping
 * null entries as null. It also builds a new text list holding the same strings.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class DataEnemyItem
    {
        /// <summary>
        /// 玩家的guid
        /// </summary>
        public long playerGuid;
        /// <summary>
        /// 玩家名称
        /// </summary>
        public string playerName;
        /// <summary>
        /// 玩家职业
        /// </summary>
        public int careerId;
        /// <summary>
        /// 玩家脸型
        /// </summary>
        public int faceId;
        /// <summary>
        /// 玩家发型
        /// </summary>
        public int hairId;
        /// <summary>
        /// 主角发色
        /// </summary>
        public int hairColor;
        /// <summary>
        /// 主角的武将cfgid
        /// </summary>
        public int mainHeroId;
        /// <summary>
        /// 服务器ID
        /// </summary>
        public int serverId;
        /// <summary>
        /// 需要显示到界面上的角色信息(如：1。等级 90.... 2。战力 130892)
        /// </summary>
        public List<string> showTexts;
        /// <summary>
        /// 主角、武将列表
        /// </summary>
        public List<DataSimpleHeroInfo> heroDatas;

        /// <summary>
        /// Leaves heroDatas and showTexts null.
        /// </summary>
        public DataEnemyItem()
        {
        }

        public DataEnemyItem(DataEnemyItem copy)
        {
            this.CopyFrom(copy);
        }

        /// <summary>
        /// Null heroDatas or showTexts on the source throw.
        /// </summary>
        public void CopyFrom(DataEnemyItem copy)
        {
            // Scalar fields are copied before the lists, so if list copying fails this object
            // already holds the source's scalar values.
            this.playerGuid = copy.playerGuid;
            this.playerName = copy.playerName;
            this.careerId = copy.careerId;
            this.faceId = copy.faceId;
            this.hairId = copy.hairId;
            this.hairColor = copy.hairColor;
            this.mainHeroId = copy.mainHeroId;
            this.serverId = copy.serverId;
            // Replaces any existing hero list rather than appending to it; source and copy share
            // no list.
            this.heroDatas = new List<DataSimpleHeroInfo>();
            DataSimpleHeroInfo simpleHero;
            var count = copy.heroDatas.Count;
            for (int i = 0; i < count; i++)
            {
                if (copy.heroDatas[i] == null)
                {
                    simpleHero = null;
                }
                else
                {
                    simpleHero = new DataSimpleHeroInfo(copy.heroDatas[i]);
                }
                this.heroDatas.Add(simpleHero);
            }
            this.showTexts = new List<string>();
            count = copy.showTexts.Count;
            for (int i = 0; i < count; i++)
            {
                this.showTexts.Add(copy.showTexts[i]);
            }
        }
    }
}
