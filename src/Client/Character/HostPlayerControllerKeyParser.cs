/*
 * Maps each skill slot to a virtual joystick key for the host player's controller: the two active
 * skills, roll, eidolon and normal attack go to A, B, C, D and X, and any other skill falls back
 * to A.
 */
using Unique;

namespace Client.Character
{
    public class HostPlayerControllerKeyParser : IKeyParser
    {
        public VirtualJoystickKey GetKey(SkillEnum e)
        {
            switch (e)
            {
                case SkillEnum.ActiveSkill0:
                    return VirtualJoystickKey.A;
                case SkillEnum.ActiveSkill1:
                    return VirtualJoystickKey.B;
                case SkillEnum.RollSkill:
                    return VirtualJoystickKey.C;
                case SkillEnum.EidolonSkill:
                    return VirtualJoystickKey.D;
                case SkillEnum.NormalAttack:
                    return VirtualJoystickKey.X;
            }
            return VirtualJoystickKey.A;
        }
    }
}
