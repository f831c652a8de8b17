/*
 * Pairs a command id with an obtain-way config.
 */
namespace CALTAVIA
{
    public class DataObtainWay  
    {
        
        public CmdID parentCmdID;
        public ConfObtainWay obtainWay;
    }
}
