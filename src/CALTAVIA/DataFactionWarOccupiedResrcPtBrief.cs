/*
 * Copies one fort's brief from the server message: who occupies it, for which faction, whether a
 * fight is on, fight power, score and occupation time.
 */
using System;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
	// 阵营战 占领资源点 概要
    public class DataFactionWarOccupiedResrcPtBrief
    {
		//********************
		//  属性（服务器）
		//********************
        public byte resrcPtIndex = 0; //资源城 Index

        public PlayerId occupyRoleId = default(PlayerId); // 占领Role Id

        public string occupyRoleName = ""; // 占领Role 名字

        public EnhancedFactionId occupyFactionId = default(EnhancedFactionId); // 占领Faction Id

        public bool fighting = false; // 是否战斗中

        public long fightPower; // 战斗力

        public int score; // 积分

        public long occupiedTime; // 占领时间


        public DataFactionWarOccupiedResrcPtBrief(GFactionBattleDataFortBriefInfo resrcPtBrief)
        {
            resrcPtIndex = resrcPtBrief.fortIndex;

            // An occupant ID of 0 also zeroes the server part, so an unoccupied fort carries no
            // server ID.
            occupyRoleId = new PlayerId (resrcPtBrief.occupyRoleId, resrcPtBrief.occupyRoleId == 0 ? 0 : resrcPtBrief.occupyServerId);

            occupyRoleName = resrcPtBrief.occupyRoleName;

            occupyFactionId = new EnhancedFactionId (resrcPtBrief.occupyFactionId, resrcPtBrief.occupyFactionId == 0 ? 0 : resrcPtBrief.occupyServerId);

            fighting = resrcPtBrief.fighting;
            
            fightPower = resrcPtBrief.fightPower;

            score = resrcPtBrief.score;

            // Integer division by 1000 drops the remainder. Example: 2999 becomes 2.
            occupiedTime = resrcPtBrief.occupyTime/1000;
        }
    }
}
