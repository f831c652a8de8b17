/*
 * Debug console page for faction commands, drawn with Unity's immediate-mode GUILayout on every
 * GUI pass. Each row pairs an input, kept in a field between passes, with a button. Most button
 * handlers build a TaskDebugCommand, queue one debug request on it and commit it through
 * NetworkMan. A few handlers only open a screen or change client-side state. The constructor
 * subscribes to UserMan's cross-server war apply debug reply, whose text is parsed into result and
 * shown at the bottom of the page.
 */
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class ConsolePageFaction : ConsolePage
    {
        private int testShipCount = 0;
        private int testShipTime = 0;
        private int testRandomShipCount = 0;

        //公会名
        private string factionName;
        private int badge;
        /// <summary>
        /// Amounts typed on the page; their Add buttons send nothing unless the value is above
        /// zero.
        /// </summary>
        private int addDonationValue;
        private int addFactionFunds;
        private int addFactionTechPoints;

        /// <summary>
        /// Sent as typed by ResetFrdToChapter, with no range check, so zero is sent too.
        /// </summary>
        private int frdChapterId; // faction routine dungeon chapter id
        
        // 设置跨服战冠军公会
        private string warCSChampionSetting;
        // 设置跨服战报名列表
        private string warCSApplySetting;

        /// <summary>
        /// Text drawn under all controls; only the cross-server apply reply sets it, so it stays
        /// null until the first reply arrives.
        /// </summary>
        private string result;

        public ConsolePageFaction()
            : base("Faction")
        {
            var userMan = Bean<UserMan>.Instance;
            // The handler stays attached to the UserMan instance, so replies update result whether
            // or not this page is being drawn.
            userMan.OnFactionCSWarApplySetDebugRet += OnSettingCSWarApply;
        }

        /// <summary>
        /// Rebuilt on every GUI pass: each input's return value is written back to its field so the
        /// typed value survives to the next pass, and each button's handler reads that field when
        /// clicked.
        /// </summary>
        public override void OnGUI()
        {
            GUILayout.BeginVertical("box");

            using (new GUILayout.HorizontalScope())
            {
                GUILayout.Label("Faction name");
                factionName = TextField(factionName);
                Button("Create", CreateFaction);
            }
            using (new GUILayout.HorizontalScope())
            {
                addDonationValue = IntField("Add Donation Value", addDonationValue);
                Button("Add", AddDonationValue);
            }

            using (new GUILayout.HorizontalScope())
            {
                addFactionFunds = IntField("Add Faction Funds", addFactionFunds);
                Button("Add", AddFactionFunds);
            }

            using(new GUILayout.HorizontalScope())
            {
                addFactionTechPoints = IntField("Add Faction Tech Point", addFactionTechPoints);
                Button("Add", AddFactionTechPoint);
            }

            using (new GUILayout.HorizontalScope())
            {
                GUILayout.Label("  设置跨服战冠军公会", GUILayout.Width(80));
                warCSChampionSetting = TextField(warCSChampionSetting);
                Button("设置", SetCrossServerChampion);
            }

            using (new GUILayout.HorizontalScope())
            {
                GUILayout.Label("  设置跨服战报名公会", GUILayout.Width(80));
                warCSApplySetting = TextField(warCSApplySetting);
                Button("设置", SetCrossServerApply);
            }

            using (new GUILayout.HorizontalScope())
            {
                Button("打开餐厅", NavigateToRestaurant);
                Button("打开公会战", NavigateToFactionWarArea);
                Button("清除餐厅记录", ClearRestaurant);
            }

            using(new GUILayout.HorizontalScope())
            {
                Button("Fake Expulsion", FakeExpulsion);
                Button("ClrPnty", ClearPenalty);
            }

            using(new GUILayout.HorizontalScope())
            {
                frdChapterId = IntField("Reset Routine Dungeon Chapter", frdChapterId);
                Button("Reset", ResetFrdToChapter);
            }
            
            using(new GUILayout.HorizontalScope())
            {
                Button("ClrRtnDgn", ClearRoutineDungeonChallenges);
            }
            
            // Drawn last so the latest parsed reply sits below all the controls.
            DrawResult();
            GUILayout.EndVertical();
        }

        private void DrawResult()
        {
            GUILayout.Label(result);
        }

        private void NavigateToRestaurant()
        {
            // The restaurant screen opens only when the facility level is above zero; otherwise an
            // error toast reports that the restaurant is locked.
            if (Bean<LocalUserFactionMan>.Instance.GetFacilityLevel(FactionFacilityType.Restaurant) > 0)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIFactionFacilityRestaurant.Cmd(), null, true);
            }
            else 
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIFloatingMessage.Cmd("公会餐厅没有解锁！", GUIFloatingMessage.Cmd.MessageType.Error));
            }
        }

        /// <summary>
        /// Parses the reply into readable lines: groups are split by '#', entries in a group by
        /// ':', and fields in an entry by '@', labelled in order from list. For example,
        /// "a@1@2@300#b@3@4@500" gives group 0 with name a, factionId 1, serverId 2 and power 300,
        /// then group 1 with b, 3, 4 and 500.
        /// </summary>
        private void OnSettingCSWarApply(string info)
        {
            char[] splitV1 = new char[] { '#'};
            char[] splitV2 = new char[] { ':'};
            char[] splitV3 = new char[] { '@'};
			string[] list = { "name", "factionId", "serverId", "战力" };

            StringBuilder sb = new StringBuilder();

            // An empty reply still produces a group 0 header and an empty name line, because Split
            // on an empty string returns one empty element.
            string[] res = info.Split(splitV1);
            for (int i = 0; i < res.Length; i++) {
                string[] group = res[i].Split(splitV2);
                sb.AppendFormat("第{0}组: ", i).AppendLine();
                foreach (string item in group) {
                    string[] modifiers = item.Split(splitV3);
                    for (int j = 0; j < modifiers.Length; j++) {
                        sb.Append(list[j]).Append(": ").Append(modifiers[j]).AppendLine();
                    }
                }
            }
            result = sb.ToString();
        }

        private void NavigateToFactionWarArea()
        {
            Bean<UIMan>.Instance.NavigateShow( new GUIFactionWarArea.Cmd());
        }

        private void ClearRestaurant()
        {
            TaskDebugCommand taskDebugCommand = new TaskDebugCommand();
            taskDebugCommand.ClearRestaurantData();
            // The toast below is shown right after the commit call, without waiting for any reply.
            Bean<NetworkMan>.Instance.SyncCommit(taskDebugCommand);
            Bean<UIMan>.Instance.NavigateShow(new GUIFloatingMessage.Cmd("已发送，请重启！", GUIFloatingMessage.Cmd.MessageType.Normal));
        }

        private void CreateFaction()
        {
            // Null or empty names are dropped without feedback; the badge comes from FactionMan's
            // RandomBadge, not from the badge field.
            if (string.IsNullOrEmpty(factionName)) return;
            var task = new TaskDebugCommand();
            task.QueueCreateFaction(factionName, 0, Bean<FactionMan>.Instance.RandomBadge);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void AddDonationValue()
        {
            if (addDonationValue > 0)
            {
                var task = new TaskDebugCommand();
                task.QueueAddFactionDonationValue(addDonationValue);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
        }

        private void AddFactionFunds()
        {
            if (addFactionFunds > 0)
            {
                var task = new TaskDebugCommand();
                task.QueueAddFactionFunds(addFactionFunds);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
        }

        private void AddFactionTechPoint()
        {
            if (addFactionTechPoints > 0)
            {
                var task = new TaskDebugCommand();
                task.QueueAddFactionTechPoint(addFactionTechPoints);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
        }

        private void SetCrossServerChampion()
        {
            var task = new TaskDebugCommand();
            // Unlike the Add buttons, there is no check here, so an empty or null string is sent
            // as it is.
            task.SetFactionWarCSChampion(warCSChampionSetting);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void SetCrossServerApply()
        {
            var task = new TaskDebugCommand();
            task.SetFactionWarCSApply(warCSApplySetting);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void FakeExpulsion()
        {
            // Client-side only: clears the cached faction without sending anything to the server.
            Bean<LocalUserFactionMan>.Instance.MyFaction = null;
        }

        private void ClearPenalty()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            cmd.QueueClearFactionPenalty();
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        private void ClearRoutineDungeonChallenges()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            cmd.QueueClearFactionRoutineDungeonChallenges();
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        private void ResetFrdToChapter()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            cmd.QueueResetFactionRoutineDungeonChapter(frdChapterId);
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        private void ClearFactionReinforceEvent()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            cmd.QueneClearFactionReinforceEvents();
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }
    }
}
