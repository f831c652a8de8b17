/*
 * Tints a sprite with a palette color chosen from an element number. A null sprite is left alone.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class TeamDungeonUITool
    {
        public static void SetTeamDungeonBgColor(UISprite sprite, int element)
        {
            if (sprite != null)
            {
                // The fire key is the default, so any element outside 1 to 7 gets the fire color.
                // Elements 3 and 4 share the same ice and thunder key.
                string key = "teamdungeon.type.fire";
                switch (element)
                {
                    case 1:
                        key = "teamdungeon.type.fire";
                        break;
                    case 2:
                        key = "teamdungeon.type.blood";
                        break;
                    case 3:
                        key = "teamdungeon.type.ice.thunder";
                        break;
                    case 4:
                        key = "teamdungeon.type.ice.thunder";
                        break;
                    case 5:
                        key = "teamdungeon.type.nature";
                        break;
                    case 6:
                        key = "teamdungeon.type.shadow";
                        break;
                    case 7:
                        key = "teamdungeon.type.machine";
                        break;
                }
                sprite.color = ColorPaletteTool.GetColor(key);
            }
        }
    }
}
