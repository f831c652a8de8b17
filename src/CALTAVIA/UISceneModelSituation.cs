/*
 * Enumerates the UI situations in which a scene model can appear.
 */
using UnityEngine;

namespace CALTAVIA
{
	public enum UISceneModelSituation
	{
		/// <summary>
		/// None is zero, the default for an unset field; later members count up by one in
		/// declaration order, so inserting one renumbers all after it.
		/// </summary>
		None,
		CreateRole,
		TreasurePlunder,
		HeroLottery,
		Hero,
		CrossServerBattle,
		RoomGeneral,
		DungeonList,
		TeamDungeon,
		FarmMap,
		HeroShift,
		FactionBoss,
		CrystalTransport,
		HeroTrial,
		GemLottery,
		EquipmentLottery,
		FactionRestaurant,
		FactionMain,
		FactionCabins,
		Arena,
		TopArena,
		GetHero,
		FactionTraining,
		RoutineDungeon,
		HeroFashion,
		TopTournament,
		ActivityThreeTeam,
		HardDungeonThreeTeam,
		TeamRandomDungeon,
		WillCrossServer,
		CrossedServer,
		ServerBattle,
		PetCage,
		PetMain,
		PetLottery,
		TopTournamentZone,
		WeddingMain,
		ShareShowOff
	}
}
