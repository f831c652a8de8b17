/*
 * Numbers the actions a stage, unit or gadget can run. Every member has an explicit value, and the
 * numbers 4 to 9, 25 to 63, 78, 84, 104 to 124 and 128 to 183 have no name. Casting one of those
 * numbers still yields an enum value, just an unnamed one.
 */
namespace CALTAVIA
{
	public enum ActionType
	{
		ControlVisible = 0,
		ChangeAIStrategy = 1,
		ChangeAIState = 2,
		ControlTransform = 3,
		/// <summary>
		/// Entries below 64 act on the stage as a whole: spawning, waves, countdown, camera and
		/// battle end.
		/// </summary>
		SpawnStageUnit = 10,
		SpawnStageUnitByGroup = 11,
		ChangeSceneRenderParam = 12,
		ChangeCameraState = 13,
		ChangeBlackBoardData = 14,
		FinishBattle = 15,
		IncreaseCountdown = 16,
		ChangeWave = 17,
		IncreaseWave = 18,
		SpawnRecommendPlayer = 19,
		SpawnMonster = 20,
		ShowWarningTips = 21,
		StartPlayMode = 22,
		StopPlayMode = 23,
		SpawnHero = 24,
		/// <summary>
		/// Custom and Idle share 64, so they compare equal and a stored 64 cannot say which name
		/// was meant. Custom marks where the per-unit actions begin.
		/// </summary>
		Custom = 64,
		Idle = 64,
		SearchPlayer = 65,
		RandomSelectSkill = 66,
		CastSkill = 67,
		MoveToCharacter = 68,
		BackToBirthPoint = 69,
		SelectSkill = 70,
		RandomMove = 71,
		MoveToPosition = 72,
		Move = 73,
		Rotate = 74,
		RotateToCharacter = 75,
		RotateToPosition = 76,
		SearchTarget = 77,
		Suicide = 79,
		PlayAction = 80,
		RandomMoveTowardUnit = 81,
		ChangeCharacterData = 82,
		SelectTarget = 83,
		LoadPassenger = 85,
		PlayCutSceneAnim = 86,
		IdleMoveShowStealerUnit = 87,
		StopCutSceneAnim = 88,
		ChangeBuff = 89,
		IgnoreGravity = 90,
		DoTriggerTutorial = 91,
		PlayMovie = 92,
		FinishStageMission = 93,
		CastHealSkill = 94,
		HandleManuallyMoveSkill = 95,
		GetCharacterData = 96,
		ChangePassiveSkill = 97,
		KillMonsterGroup = 98,
		MoveByIndicator = 99,
		KillStageUnits = 100,
		ActiveAreaAnimTrigger = 101,
		MoveToIndicator = 102,
		ChangeAnimState = 103,
		/// <summary>
		/// Gadget actions sit apart at 125 to 127.
		/// </summary>
		GadgetChangeState = 125,
		GadgetChangeStateByDirection = 126,
		GadgetEnableChange = 127,
		/// <summary>
		/// Audio, dialogue and stage-progress display actions run in an unbroken block from 184 to
		/// 195.
		/// </summary>
		PostStageAudioEvent = 184,
		ChangeFootStepEvent = 185,
		KillAllPlayer = 186,
		RecoverHPRage = 187,
		ShowDialogue = 188,
		ChangeStageIndicator = 189,
		ChangeStageProgress = 190,
		ShowStageProgress = 191,
		ShowHintText = 192,
		GetRandomPostionAroundTarget = 193,
		GetVector3Distance = 194,
		ShowWords = 195
	}
}
