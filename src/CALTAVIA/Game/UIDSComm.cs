/*
 * Fills a bastion marker in a battle view: SetBastionInfo shows either the own or the enemy info
 * panel and writes localized rank and durability text plus an hp fraction on that panel's slider.
 */
using UnityEngine;
using Client;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class BastionInfo : MonoBehaviour
	{
		public UILabel rankLabel;
		public UILabel durabilityLabel;
		public UISlider hpSlider;
	
	}
	
	public class BastionSpot : GUIFollower3DSpot
	{
		public BastionInfo selfBastionInfo;
		public BastionInfo enemyBastionInfo;
	
		// 设置堡垒血量信息等
		public void SetBastionInfo(bool isSelf, int minRank, int maxRank, int currentHp, int totalHp)
		{
			selfBastionInfo.SetActiveEx(isSelf);
			enemyBastionInfo.SetActiveEx(!isSelf);
			BastionInfo info = isSelf ? selfBastionInfo : enemyBastionInfo;
			// The panel is switched on before the null check, so a missing panel leaves only the
			// other one hidden.
			if (info == null)
				return;

			info.rankLabel.text = Locale.L("ui.server.battle.main.bastion.rank", minRank, maxRank);
			info.durabilityLabel.text = Locale.L("ui.server.battle.main.bastion.durability", currentHp, totalHp);

			if (totalHp> 0)
			{
				// 1f * forces float division; 30 of 120 gives 0.25 instead of integer 0, and a
				// zero total falls back to 0 rather than dividing by zero.
				info.hpSlider.value = 1f * currentHp / totalHp;
			}
			else
			{
				info.hpSlider.value = 0f;
			}
		}
	}
}
