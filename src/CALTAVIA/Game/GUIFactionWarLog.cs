using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The latest battles of the faction war, newest first, one line each: time, attacker and
    /// faction, defender and faction, and the resource point fought over. Lines beyond the log
    /// stay empty.
    /// </summary>
    public class GUIFactionWarLog : GUIView
    {
        public UILabel[] lines;

        public void Refresh(DataFactionWarLog log)
        {
            int count = (log == null || log.logs == null) ? 0 : log.logs.Count;
            for (int i = 0; lines != null && i < lines.Length; ++i)
            {
                if (lines[i] == null) continue;
                // log.logs is in arrival order, so the newest is at the end.
                lines[i].SetTextEx(i < count ? FormatRecord(log.logs[count - 1 - i]) : string.Empty);
            }
        }

        private static string FormatRecord(DataFactionWarBattleRecord r)
        {
            FactionWarMan man = Bean<FactionWarMan>.Instance;
            string time = TimeUtil.CTimeToDate(r.time).ToString("HH:mm");
            // Map and point indices are 1-based; a record without them names no point.
            string place = (r.regionIndex > 0 && r.mapIndex > 0 && r.fortIndex > 0)
                ? man.GetResrcPtName((FactionWarAreaType)r.regionIndex, r.mapIndex, r.fortIndex)
                : string.Empty;
            return string.Format("{0} {1}[{2}] -> {3}[{4}] {5}",
                time, r.srcRoleName, man.GetFactionName(r.srcFactionId),
                r.dstRoleName, man.GetFactionName(r.dstFactionId), place);
        }
    }
}
