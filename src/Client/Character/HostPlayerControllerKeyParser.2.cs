/*
 * Default IKeyParser that maps skill slots to keys through the aKey table, returning DefaultKey
 * for anything outside the mapped slots.
 */
namespace Client.Character
{
    using CALTAVIA;

    public class HostPlayerControllerKeyParser : IKeyParser
    {
        public Unique.VirtualJoystickKey[] aKey = new Unique.VirtualJoystickKey[] {
            Unique.VirtualJoystickKey.A,
            Unique.VirtualJoystickKey.B,
            Unique.VirtualJoystickKey.Shift,
            Unique.VirtualJoystickKey.Space,
            Unique.VirtualJoystickKey.Z,
            Unique.VirtualJoystickKey.X};
        public Unique.VirtualJoystickKey DefaultKey;

        public Unique.VirtualJoystickKey GetKey(SkillEnum skillId)
        {
            // ActiveSkill0 through EidolonSkill, plus MagicSkill0, index aKey by their enum value.
            // MagicSkill1 uses aKey[5]. Any other value, including those below ActiveSkill0, gets
            // DefaultKey.
            if (skillId >= SkillEnum.ActiveSkill0)
            {
                if ((skillId <= SkillEnum.EidolonSkill) || (skillId == SkillEnum.MagicSkill0))
                {
                    return this.aKey[(int) skillId];
                }
                if (skillId == SkillEnum.MagicSkill1)
                {
                    return this.aKey[5];
                }
            }
            return this.DefaultKey;
        }
    }
}
