/*
 * An invitation that also carries a faction's data, null until assigned.
 */
namespace CALTAVIA
{
    public class DataFactionInvite : DataInvite 
    {
        public DataFaction faction = null;
    }
}
