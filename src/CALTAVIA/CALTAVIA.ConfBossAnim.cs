/*
 * Describes one boss show entry from XML: its ID, animation id, localized title, effect, sprite
 * badge and optional boss name.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "bossshow")]
	public class ConfBossAnim
    {
        [ID]
        public int id;

        public int anim_id;
        [Locale]
        public string title;

        public string effect;
        [Sprite]
        public string badge;

        [Optional]
        public string boss_name;
    }
}
