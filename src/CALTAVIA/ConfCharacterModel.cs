/*
 * Configures a character model, read from XML as charactermodel on top of CharacterPresent, with
 * model and hair bundles, a hair color and a ConfRoleWeapon id. The flags sort it by type, and
 * IsHostPlayer is also true for the row with id 1.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
    [XmlType("charactermodel")]
    public class ConfCharacterModel : CharacterPresent
    {
        [Locale]
        public string name;
        
        [Bundle(ignorEmpty = true)]
        public string model_path;
	
        [Bundle, Optional]
        public string hair_path;
	
        [Optional]
        public FFColor hair_color;
	
        [RefID(dict = typeof(ConfRoleWeapon)), Optional]
        public int weapon_id;
        
        /// <summary>
        /// Defaults to Common when the XML leaves type out.
        /// </summary>
        public DialogModelType type = DialogModelType.Common;

        /// <summary>
        /// 对话界面，战斗场景的主角活点模型
        /// </summary>
        public bool IsHostPlayer { get { return id == 1 || type == DialogModelType.Host_Player; } }

        /// <summary>
        /// 战斗场景的战友活点模型
        /// </summary>
        public bool IsBattleFriend { get { return type == DialogModelType.Battle_Friend; } }

        /// <summary>
        /// 界面场景的活点模型
        /// </summary>
        public bool IsViewModel { get { return type == DialogModelType.ViewModel;} }
    }
}
