/*
 * Converts Metadata.ConfFight.UI, a large record of display timings, sizes, colors, sprite names
 * and toggles, to and from binary. Read and Write walk the fields in the same fixed order after a
 * presence flag. Strings, string arrays and colors go to StringSerializer, ArrayStringSerializer
 * and FFColorSerializer, while floats, ints and bools are written directly. Because these types
 * are interleaved, changing one field's type or position on one side shifts every later field on
 * the other. The interface members cast and forward to the static pair.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFight_UISerializer : IConfigSerializer
{
    /// <summary>
    /// Returns null, so no field descriptions are exposed for this record.
    /// </summary>
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		// Casting an object of another type throws InvalidCastException. Null passes the cast and
		// writes only the false flag.
		Write( writer, (Metadata.ConfFight.UI)o );
	}

	public static Metadata.ConfFight.UI Read( BinaryReader o )
	{
		// A false flag returns null without reading any field.
		if ( !o.ReadBoolean() ) return null;
		Metadata.ConfFight.UI d = new Metadata.ConfFight.UI();
		// The record opens with a string, so each later field's offset depends on the bytes
		// StringSerializer produced, not on a fixed position.
		d.assistantHeroBloodBarColorSprite = StringSerializer.Read( o );
		d.battleAuotFightAnimEscape = o.ReadSingle();
		d.battleDestinyAnimationLength = o.ReadSingle();
		d.battleNoticeTime = o.ReadSingle();
		d.bloodBarSpriteName = ArrayStringSerializer.Read( o );
		d.bloodbarMaxSize = o.ReadSingle();
		d.bloodbarMinSize = o.ReadSingle();
		// This is the first of several FFColorSerializer slots. Each color read must line up with
		// the Write call in the same position.
		d.bossSkillWarningInterruptColor = FFColorSerializer.Read( o );
		d.bossSkillWarningInterruptFadeEscape = o.ReadSingle();
		d.buffDynamicCD = o.ReadSingle();
		d.buffTextVisibleTime = o.ReadSingle();
		d.changeHpEffectCD = o.ReadSingle();
		d.currentHeroBloodBarColorSprite = StringSerializer.Read( o );
		d.destinyQualityFrame = ArrayStringSerializer.Read( o );
		d.eidolonComboDefaultTime = o.ReadSingle();
		d.enemyGrayHPDecreaseTime = o.ReadSingle();
		d.enemyGrayHPWaitTime = o.ReadSingle();
		d.enemyHeroBloodBarColorSprite = StringSerializer.Read( o );
		d.enemyRecoverHPEffectTime = o.ReadSingle();
		d.enemyWhiteBarMinAlpha = o.ReadSingle();
		d.fightCountingAnimScale = o.ReadSingle();
		d.fightCountingAnimTime = o.ReadSingle();
		// fightCountingWarningAnimValue and fightCountingWarningColorValue are ints among floats.
		// Reading either with ReadSingle would take the same four bytes but reinterpret them as a
		// float.
		d.fightCountingWarningAnimValue = o.ReadInt32();
		// Down is read before Up here and written before Up in Write. Both are colors, so swapping
		// them on one side only would exchange the values without any error.
		d.fightCountingWarningColorDown = FFColorSerializer.Read( o );
		d.fightCountingWarningColorUp = FFColorSerializer.Read( o );
		d.fightCountingWarningColorValue = o.ReadInt32();
		// From here through flyHitDuration there are fourteen four-byte values (one int, the rest
		// floats), making 56 bytes between the two color groups.
		d.fightEliteMonsterHaloSize = o.ReadSingle();
		d.fightEndMvpShowTime = o.ReadSingle();
		d.fightHitEffectCD = o.ReadSingle();
		d.fightHitEffectMaxCount = o.ReadInt32();
		d.fightPassiveSkillShowTime = o.ReadSingle();
		d.fightTournamentResultStarAppear = o.ReadSingle();
		d.fightTournamentResultStarDisappear = o.ReadSingle();
		d.fightWinExpTime = o.ReadSingle();
		d.firstPassRewardShowTime = o.ReadSingle();
		d.flopCardEnterEscape = o.ReadSingle();
		d.flopCardOpenEffectEscape = o.ReadSingle();
		d.flopCardOpenOtherEscape = o.ReadSingle();
		d.flopCardOpenSelectEscape = o.ReadSingle();
		d.flyHitDuration = o.ReadSingle();
		d.goldTextColor_ground = FFColorSerializer.Read( o );
		d.goldTextColor_pickup = FFColorSerializer.Read( o );
		d.interactGadgetIcon = StringSerializer.Read( o );
		// This run of ints is broken by two floats, mainTownNPCNameDepthCD and
		// multiBattleStatisticItemHeight. Each field must keep its own read method to stay in
		// step.
		d.magicalImmunoId = o.ReadInt32();
		d.mainTownDelayShowFrameCount = o.ReadInt32();
		d.mainTownDynamicRenderQueue = o.ReadInt32();
		d.mainTownNPCNameDepthCD = o.ReadSingle();
		d.mainTownNPCNameLabelDepth = o.ReadInt32();
		d.mainTownNPCNameMinDepth = o.ReadInt32();
		d.mainTownNPCNameZRate = o.ReadInt32();
		d.maxStatisticShowCount = o.ReadInt32();
		d.multiBattleStatisticItemHeight = o.ReadSingle();
		d.normalQualityFrame = ArrayStringSerializer.Read( o );
		// openMiniMap is a one-byte bool, and ReadBoolean treats any nonzero byte as true.
		d.openMiniMap = o.ReadBoolean();
		d.particleTo3DScale = o.ReadSingle();
		d.physicalImmunoId = o.ReadInt32();
		d.pvpDamageNumberDelay = o.ReadSingle();
		// After rageTextColor the rest of the record is fixed-size: one bool byte, ten floats, two
		// ints and thirteen floats, 101 bytes in all.
		d.rageTextColor = FFColorSerializer.Read( o );
		d.showHeroName = o.ReadBoolean();
		d.showSkillCastRangeTime = o.ReadSingle();
		d.showSkillTipTime = o.ReadSingle();
		d.skillComboItemShowTime = o.ReadSingle();
		d.skillComboItemSlideTime = o.ReadSingle();
		d.skillComboTextTransTime = o.ReadSingle();
		d.skillInterruptedShowTime = o.ReadSingle();
		d.starConditionFoldTime = o.ReadSingle();
		d.startUIShowTime = o.ReadSingle();
		d.statisticProgressBarTime = o.ReadSingle();
		d.taskInteractGadgetEscape = o.ReadSingle();
		// teamDungeonRewardCountdown and teamDungeonRewardEggSize are ints between two runs of
		// floats.
		d.teamDungeonRewardCountdown = o.ReadInt32();
		d.teamDungeonRewardEggSize = o.ReadInt32();
		d.teamDungeonRewardShowTime = o.ReadSingle();
		d.timeToHideBloodBar = o.ReadSingle();
		d.warningTipsTime = o.ReadSingle();
		d.weaknessBlinkInterval = o.ReadSingle();
		d.weaknessBlinkStartTime = o.ReadSingle();
		d.weaknessCameraNegativeMax = o.ReadSingle();
		d.weaknessDaytonFrameTime = o.ReadSingle();
		d.weaknessPointCameraNegativeEscape = o.ReadSingle();
		d.weaknessPointFadeInEscape = o.ReadSingle();
		d.weaknessPointFadeOutEscape = o.ReadSingle();
		d.weaknessPointShakeEscape = o.ReadSingle();
		d.weaknessPointShakeMaxPower = o.ReadSingle();
		d.weaknessPointShakePower = o.ReadSingle();
		return d;
	}

	public static void Write( BinaryWriter o, Metadata.ConfFight.UI d )
	{
		// A null record writes a single false byte. Otherwise the calls below mirror Read line for
		// line.
		o.Write( d != null );
		if ( d == null ) return;
		StringSerializer.Write( o, d.assistantHeroBloodBarColorSprite );
		o.Write( d.battleAuotFightAnimEscape );
		o.Write( d.battleDestinyAnimationLength );
		o.Write( d.battleNoticeTime );
		ArrayStringSerializer.Write( o, d.bloodBarSpriteName );
		o.Write( d.bloodbarMaxSize );
		o.Write( d.bloodbarMinSize );
		FFColorSerializer.Write( o, d.bossSkillWarningInterruptColor );
		o.Write( d.bossSkillWarningInterruptFadeEscape );
		o.Write( d.buffDynamicCD );
		o.Write( d.buffTextVisibleTime );
		o.Write( d.changeHpEffectCD );
		StringSerializer.Write( o, d.currentHeroBloodBarColorSprite );
		ArrayStringSerializer.Write( o, d.destinyQualityFrame );
		o.Write( d.eidolonComboDefaultTime );
		o.Write( d.enemyGrayHPDecreaseTime );
		o.Write( d.enemyGrayHPWaitTime );
		StringSerializer.Write( o, d.enemyHeroBloodBarColorSprite );
		o.Write( d.enemyRecoverHPEffectTime );
		o.Write( d.enemyWhiteBarMinAlpha );
		o.Write( d.fightCountingAnimScale );
		o.Write( d.fightCountingAnimTime );
		o.Write( d.fightCountingWarningAnimValue );
		// Down is written before Up, matching the order in which Read assigns them.
		FFColorSerializer.Write( o, d.fightCountingWarningColorDown );
		FFColorSerializer.Write( o, d.fightCountingWarningColorUp );
		o.Write( d.fightCountingWarningColorValue );
		o.Write( d.fightEliteMonsterHaloSize );
		o.Write( d.fightEndMvpShowTime );
		o.Write( d.fightHitEffectCD );
		o.Write( d.fightHitEffectMaxCount );
		o.Write( d.fightPassiveSkillShowTime );
		o.Write( d.fightTournamentResultStarAppear );
		o.Write( d.fightTournamentResultStarDisappear );
		o.Write( d.fightWinExpTime );
		o.Write( d.firstPassRewardShowTime );
		o.Write( d.flopCardEnterEscape );
		o.Write( d.flopCardOpenEffectEscape );
		o.Write( d.flopCardOpenOtherEscape );
		o.Write( d.flopCardOpenSelectEscape );
		o.Write( d.flyHitDuration );
		FFColorSerializer.Write( o, d.goldTextColor_ground );
		FFColorSerializer.Write( o, d.goldTextColor_pickup );
		StringSerializer.Write( o, d.interactGadgetIcon );
		o.Write( d.magicalImmunoId );
		o.Write( d.mainTownDelayShowFrameCount );
		o.Write( d.mainTownDynamicRenderQueue );
		o.Write( d.mainTownNPCNameDepthCD );
		o.Write( d.mainTownNPCNameLabelDepth );
		o.Write( d.mainTownNPCNameMinDepth );
		o.Write( d.mainTownNPCNameZRate );
		o.Write( d.maxStatisticShowCount );
		o.Write( d.multiBattleStatisticItemHeight );
		ArrayStringSerializer.Write( o, d.normalQualityFrame );
		o.Write( d.openMiniMap );
		o.Write( d.particleTo3DScale );
		o.Write( d.physicalImmunoId );
		o.Write( d.pvpDamageNumberDelay );
		// The color is written before showHeroName, as Read expects, ahead of the 101-byte fixed
		// tail.
		FFColorSerializer.Write( o, d.rageTextColor );
		o.Write( d.showHeroName );
		o.Write( d.showSkillCastRangeTime );
		o.Write( d.showSkillTipTime );
		o.Write( d.skillComboItemShowTime );
		o.Write( d.skillComboItemSlideTime );
		o.Write( d.skillComboTextTransTime );
		o.Write( d.skillInterruptedShowTime );
		o.Write( d.starConditionFoldTime );
		o.Write( d.startUIShowTime );
		o.Write( d.statisticProgressBarTime );
		o.Write( d.taskInteractGadgetEscape );
		o.Write( d.teamDungeonRewardCountdown );
		o.Write( d.teamDungeonRewardEggSize );
		o.Write( d.teamDungeonRewardShowTime );
		o.Write( d.timeToHideBloodBar );
		o.Write( d.warningTipsTime );
		o.Write( d.weaknessBlinkInterval );
		o.Write( d.weaknessBlinkStartTime );
		o.Write( d.weaknessCameraNegativeMax );
		o.Write( d.weaknessDaytonFrameTime );
		o.Write( d.weaknessPointCameraNegativeEscape );
		o.Write( d.weaknessPointFadeInEscape );
		o.Write( d.weaknessPointFadeOutEscape );
		o.Write( d.weaknessPointShakeEscape );
		o.Write( d.weaknessPointShakeMaxPower );
		o.Write( d.weaknessPointShakePower );
	}
}}
