using System;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// Parts of a character's view that can be switched on and off; one bit each, so several can
    /// be passed at once.
    /// </summary>
    [Flags]
    public enum CharacterViewFlag
    {
        Renderer = 1 << 0,
        Weapon = 1 << 1,
        SelectCollider = 1 << 2,
        Frozen = 1 << 3,
        Hurt = 1 << 4,
        Shell = 1 << 5,
        FootGfx = 1 << 6,
        MinorCharacterVolume = 1 << 7,
        Statue = 1 << 8,
        Action = 1 << 9,
    }
}
