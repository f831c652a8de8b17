/*
 * Behaviour-tree leaf that switches a robot's partner. The first evaluation only caches the owner
 * player and returns false. Later ones wait for the switch counter, require a living hero in the
 * reserve slots, and then look for an active-slot hero whose GetCurrentHP(false) is below the
 * configured rate. Execute calls SwitchPartner and finishes.
 */
using CALTAVIA;
using Unique;
using UnityEngine;

namespace Client.Character
{
    // 如果出战成员的血量低于某个比例，且备战成员中有血量大于0的成员，则切人
    internal class SwitchHeroIfNeed : BevNodeTerminal
    {
        float low_hp_rate = Config.coopbattleconst.robot_switch_hero_hp_rate;
        HeroBehavior _behavior;
        Player _player;
        public void SetBehavior(RobotAvatarHeroBehaviour behavior)
        {
	        _behavior = behavior;
	        
        }


        protected override bool _DoEvaluate()
        {
	        if (_player != null)
	        {
		        // 切人间隔

		        if (_player.SwitchPartnerCounter.IsExceed())
		        {
			        if (!_HasHeroToSwith())
			        {
				        return false;
			        }
			        for (int i = 1; i < Player.PartnerNum + 1; i++)
			        {
				        Hero hero = _player.GetHero(i);
				        if (hero == null)
				        {
					        continue;
				        }
				        // 自己的血量小于某个比例
				        if (hero.GetCurrentHP(false) < low_hp_rate)
				        {
					        return true;
				        }
                        
			        }
		        }
	        }
	        else
	        {
		        _player =  _behavior.Host.GetOwnerPlayer();
	        }

	        return false;
        }

        bool _HasHeroToSwith()
        {
	        // Reserve slots follow the active ones; e.g. with PartnerNum 3, slots 4 to 6 are
	        // checked.
	        for (int i = Player.PartnerNum + 1; i < 2*Player.PartnerNum+1; i++)
	        {
		        Hero hero = _player.GetHero(i);
		        if (hero!=null && hero.HPIsZero()==false)
		        {
			        return true;
		        }
	        }

	        return false;
        }
        
        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
	        _player.SwitchPartner();
	        
	        return BevRunningStatus.Finish;
        }
    }
}
