/*
 * Carries the city scene's player presence traffic in both directions. The public Send methods
 * each build one small outgoing protocol and pass it to SendIfOnline, with no local state kept
 * between calls. The private handlers forward incoming appear, leave, info, position and status
 * notifications to the matching public callback. Each handler drops its notification silently when
 * that callback is unassigned.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA {
    public class BGTaskCity : BackgroundSingletonTask<BGTaskCity>
    {
		public FFAction<PlayerAround> OnPlayerAppear;
		public FFAction<PlayerLeaveNotify> OnPlayerDisappear;
		public FFAction<PlayerInfoNotify> OnPlayerInfoChange;
		public FFAction<PlayerPositionNotify> OnPlayerPositionChange;
		public FFAction<PlayerStatusNotify> OnPlayerStatusChange;

        public void SendWeakMove(int scene, FFVector3 pos)
        {
            PlayerMove msg = new PlayerMove();
            msg.scene = scene;
            // The FFVector3 is converted with NetDataUtil.ToGPosition into the protocol's position
            // type before sending.
            msg.position = NetDataUtil.ToGPosition(pos);
            SendIfOnline(msg);
        }

        /// <summary>
        /// 发送打招呼的消息
        /// </summary>
        /// <param name="roleID"></param>
        public void SendWeakPlayerMark(long roleID)
        {
            PlayerMark msg = new PlayerMark();
            msg.roleid = roleID;

            SendIfOnline(msg);
        }

        public void SendPlayerEnterBattle(int dungeonID)
        {
            PlayerEnterBattle msg = new PlayerEnterBattle();
            msg.dungeonId = dungeonID;

            SendIfOnline(msg);
        }

        public void SendPlayerLeaveBattle()
        {
            PlayerLeaveBattle msg = new PlayerLeaveBattle();
            msg.dungeonId = 0;//老版protocols程序要求的，现已弃用。

            SendIfOnline(msg);
        }

		void OnPlayerAround(PlayerAround p)
		{
            // Null player entries are only reported through LogMan.Crash. The loop neither removes
            // nor skips them, so the message reaches OnPlayerAppear unchanged, nulls included.
            for (int i = 0; i < p.players.Count; i++)
            {
                if (p.players[i] == null)
                {
                    LogMan.Crash("@李明，PlayerAround协议发过来的player为空！");
                }
            }
            // Listeners attached after a notification arrives never see it, because nothing here
            // buffers notifications.
            if (OnPlayerAppear != null)
				OnPlayerAppear (p);
		}

		void OnPlayerLeaveNotify(PlayerLeaveNotify p)
		{
			if (OnPlayerDisappear != null)
				OnPlayerDisappear (p);
		}

		void OnPlayerInfoNotify(PlayerInfoNotify p)
		{
			if (OnPlayerInfoChange != null)
				OnPlayerInfoChange (p);
		}

		void OnPlayerPositionNotify(PlayerPositionNotify p)
		{
			if (OnPlayerPositionChange != null)
				OnPlayerPositionChange (p);
		}

		void OnPlayerStatusNotify(PlayerStatusNotify p)
		{
			if (OnPlayerStatusChange != null)
				OnPlayerStatusChange (p);
		}
		
		
    }
}
