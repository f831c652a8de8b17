/*
 * Three auto-attack modes: manual only (0), auto allowed (1), forced auto (2).
 */
namespace CALTAVIA
{
	public enum AutoAttackType
	{
		AUTO_ATTACK_MANUAL_ONLY,
		AUTO_ATTACK_ALLOW_AUTO,
		AUTO_ATTACK_FORCE_AUTO,
	};
}
