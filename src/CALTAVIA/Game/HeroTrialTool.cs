/*
 * Fills a hero icon, a name label and a progress label for a hero-trial participant. The partner
 * variant reads the stored partner assist data and reuses the same fill routine.
 */
using Client;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public static class HeroTrialTool
	{
		public static void SetHeroProgress(long uuid, int levelId, UIUnifiedIcon heroIcon,
			UILabel name, UILabel progress)
		{
			// If no member data is found for the uuid, all three widgets are left unchanged.
			var login = HeroTrialMan.GetFactionMemberData(uuid);
			if (login != null)
			{

				name.SetTextEx(login.Name);

				heroIcon.SetSpriteFilterFlag(SpriteType._MainCharacterView_)
					.Show(FactionUITool.ViewMainHero(login));
				progress.SetTextEx(HeroTrialMan.GetPassedProgressDescriptionByLevelId(levelId));
			}
		}

		public static void SetPartnerProgress(UIUnifiedIcon heroIcon,
			UILabel name, UILabel progress)
		{
			// Without partner assist data nothing is filled.
			if (Bean<HeroTrialMan>.Instance.PartnerAssistData != null)
				SetHeroProgress( Bean<HeroTrialMan>.Instance.PartnerAssistData.uuid,
								Bean<HeroTrialMan>.Instance.PartnerAssistData.levelId,
								heroIcon, name, progress);
		}
	}
}
