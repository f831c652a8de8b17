namespace CALTAVIA
{
	/// <summary>
	/// Days of week in a round use System.DayOfWeek, so the XML values are its member names.
	/// </summary>
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName="factionwarround")]
	public class ConfFactionWarRound
	{
		public int id;
        public System.DayOfWeek applyDay;           // When new round applied.
        public System.DayOfWeek warBeginDay;        // When war launched.
        [Locale]
        public string warBeginDayDesc;
        public System.DayOfWeek warEndDay;          // When war finishes.
        /// <summary>
        /// Selects rounds that apply only to cross-server wars.
        /// </summary>
        public bool isForCrossServer;
	}
}
