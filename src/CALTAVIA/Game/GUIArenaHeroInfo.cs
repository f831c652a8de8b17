/*
 * Groups inspector references to one hero info panel and its skill buttons.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 竞技场和世界boss专用（UIAtlas）
    /// </summary>
    public class GUIArenaHeroInfo : MonoBehaviour
    {
        public GUIFightMainHeroInfo heroInfo;

        public GUIArenaSkillButton[] skills;
    }
}
