/*
 * Styles carrier sprites by quality. One helper only tints a background sprite with the shared
 * quality color; the other swaps the sprite to a quality-specific image from the same atlas and
 * sets its tint. Both do nothing when the sprite is null.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class CarrierSpriteHelp
    {
        public static void SetCarrierBackgroundSprite(UISprite sprite, RaffleColorType color)
        {
            if (sprite != null)
            {
                // The quality index passed on is the enum's numeric value plus one, so the shared
                // color table is read one step past the enum value.
                sprite.color = CommonTools.GetCommonQualityColor((int)(color + 1));
            }
        }

        public static void SetCarrierSprite(UISprite sprite, RaffleColorType color)
        {
            if (sprite == null)
            {
                return;
            }

            // Values without a case, such as None, fall through and leave the sprite's image and
            // color as they were; only Green and Blue get a tint other than opaque white.
            switch (color)
            {
                case RaffleColorType.White:
                    sprite.SetSpriteEx("atlas_town_guild_misc1", "dungeon_sprite_b14");
                    sprite.color = new UnityEngine.Color(1, 1, 1, 1);
                    break;

                case RaffleColorType.Green:
                    sprite.SetSpriteEx("atlas_town_guild_misc1", "dungeon_sprite_b13");
                    sprite.color = new UnityEngine.Color(0.757f, 1.0f, 0.757f, 1);
                    break;

                case RaffleColorType.Blue:
                    sprite.SetSpriteEx("atlas_town_guild_misc1", "dungeon_sprite_b12");
                    sprite.color = new UnityEngine.Color(0.624f, 0.843f, 1.0f, 1);
                    break;

                case RaffleColorType.Purple:
                    sprite.SetSpriteEx("atlas_town_guild_misc1", "dungeon_sprite_b11");
                    sprite.color = new UnityEngine.Color(1, 1, 1, 1);
                    break;

                case RaffleColorType.Orange:
                    sprite.SetSpriteEx("atlas_town_guild_misc1", "dungeon_sprite_b10");
                    sprite.color = new UnityEngine.Color(1, 1, 1, 1);
                    break;

                case RaffleColorType.Red:
                    sprite.SetSpriteEx("atlas_town_guild_misc1", "dungeon_sprite_b15_rename");
                    sprite.color = new UnityEngine.Color(1, 1, 1, 1);
                    break;
            }
        }
    }
}
