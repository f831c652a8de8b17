namespace CALTAVIA
{
    /// <summary>
    /// Another player's peak arena defence team: the heroes by troop slot and the title shown.
    /// </summary>
    public class DataRemotePlayerTopArenaTroop
    {
        public PlayerId PlayerId { get; set; }
        public DataSimpleHeroInfo[] Heroes { get; set; }
        public int Title { get; set; }
    }
}
