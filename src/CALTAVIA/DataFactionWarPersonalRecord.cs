/*
 * Copies one personal battle record from the server message: when it happened, whether it was an
 * attack, whether it was won, the rival's ID, name and faction name, and the fort where it took
 * place.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class DataFactionWarPersonalRecord
    {
		//********************
        //  属性（服务器）
		//********************
        public long time = 0L;
        public bool isAttack = false;
        public bool won = false;
        public DataFactionWarResrcPtPosition fortPosition;
        public long rivalId = 0L;
        public string rivalName = "";
        public string rivalFactionName = "";


        public DataFactionWarPersonalRecord(GFactionBattlePersonRecord personalRecord)
        {
            this.time = personalRecord.time;
            this.isAttack = personalRecord.isAttack;
            this.won = personalRecord.win;
            this.rivalId = personalRecord.opponentId;
            this.rivalName = personalRecord.opponentName;
            this.rivalFactionName = personalRecord.opponentFactionName;



            // The fort position is copied into its own DataFactionWarResrcPtPosition, turning
            // region, map and fort indices into area, map and resource point indices.
            this.fortPosition = new DataFactionWarResrcPtPosition(personalRecord.fortPosition);
        }
    }
}
