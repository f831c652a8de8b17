/*
 * Holds runtime records that carry no Serializable mark: the server and role the client is
 * connected to, the selected server index, and graphics switches. Clear resets the connection
 * fields, setting userid to an empty string rather than null and mode to 0, which equals
 * ModeNormal.
 */
namespace CALTAVIA
{
    public class DataServer
    {
        public const int ModeNormal = 0;
        public const int ModeAppstore = 1;
        public const int ModeDevelopment = 2;

        public int zoneid;
        public int mode;
        public int serverid;
        public string userid;
        public long roleid;
        public long bornTime;

        public void Clear()
        {
            zoneid = 0;
            userid = "";
            mode = 0;
            serverid = 0;
            roleid = 0;
            bornTime = 0;
        }
    }

    public class DataServerRun
    {
        public int selectedServerIndex = 0;
        public DataServer connected;
    }



    public class DataGraphicsRun
    {
        public int max_unvisible_win = 10;
        public bool dynamicInfoSwitchOn = true;  // 动态信息显示开关：包含血条、伤害显示，1为打开，0为关闭
        public bool skillPostEffectSwitchOn = true;
        public bool animSwitchOn = true;
        public bool sceneGfxSwitchOn = true;
    }


}
