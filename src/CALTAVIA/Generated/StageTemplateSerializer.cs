/*
 * Saves and loads a full stage template: spawn points, audio, lighting, camera, unit lists,
 * cutscene and movie settings, play mode and visibility limits. Write emits a presence flag and
 * then every field in ordinal order of field name, uppercase names first. Read creates a new
 * template and assigns the fields in that same order. Nested objects, arrays and lists go through
 * their own serializers, so this class only fixes the order and the primitive encodings. A field
 * added, removed or moved must change on both sides together.
 */
namespace CALTAVIA.Generated{
using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;


public class StageTemplateSerializer: IConfigSerializer
{
	public ConfigFieldInfo[] Fields{get{
		return null;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		return Read(reader);
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		Write(writer, (Metadata.StageTemplate)o);
	}
	

	public static void Write(BinaryWriter o, Metadata.StageTemplate d){
		o.Write(d!=null);
		if(d==null)return;
		o.Write(d.AI);
		// Four birth-point arrays (attacker, back seat, defender, player) share one array
		// serializer. FriendBirthPoint and WorldBossBirthPoint are single points and use the
		// non-array serializer.
		ArrayPlayerBirthPointMetadataSerializer.Write(o, d.AttackerBirthPoints);
		StageAudioMetadataSerializer.Write(o, d.AudioData);
		ArrayPlayerBirthPointMetadataSerializer.Write(o, d.BackSeatBirthPoints);
		BloomMetadataSerializer.Write(o, d.BloomData);
		CameraMetadataSerializer.Write(o, d.CameraData);
		ColorCorrectionMetadataSerializer.Write(o, d.ColorCorrection);
		ArrayPlayerBirthPointMetadataSerializer.Write(o, d.DefenderBirthPoints);
		PlayerBirthPointMetadataSerializer.Write(o, d.FriendBirthPoint);
		ArrayStageIndicatorMetadataSerializer.Write(o, d.Indicator);
		ArrayCameraMetadataSerializer.Write(o, d.PVPCameraData);
		ArrayPlayerBirthAreaMetadataSerializer.Write(o, d.PlayerBirthAreas);
		ArrayPlayerBirthPointMetadataSerializer.Write(o, d.PlayerBirthPoints);
		o.Write(d.UseRandomBirthArea);
		o.Write(d.UseWeightCameraFocus);
		PlayerBirthPointMetadataSerializer.Write(o, d.WorldBossBirthPoint);
		// Six unit lists share one list serializer: areaUnits, cameraAreaUnits, gadgets,
		// normalMonsterDatas, vehicleUnits and wormholeUnits. autoAttackMonsterOrder is a list of
		// int lists and has its own serializer.
		ListPoli_StageUnitMetadataSerializer.Write(o, d.areaUnits);
		ListListInt32Serializer.Write(o, d.autoAttackMonsterOrder);
		ListPoli_StageUnitMetadataSerializer.Write(o, d.cameraAreaUnits);
		o.Write(d.cutSceneAnimIDAfterSuccess);
		o.Write(d.cutSceneAnimIDAtStart);
		FFVector3Serializer.Write(o, d.endAnimPostion);
		FFVector3Serializer.Write(o, d.endAnimRotation);
		StringSerializer.Write(o, d.footStepEventName);
		ListPoli_StageUnitMetadataSerializer.Write(o, d.gadgets);
		o.Write(d.heroHeight);
		o.Write(d.id);
		o.Write(d.ignoreRotationOffset);
		o.Write(d.mainCityStageID);
		ArrayInt32Serializer.Write(o, d.missions);
		StringSerializer.Write(o, d.moviePathAfterSuccess);
		StringSerializer.Write(o, d.moviePathAtStart);
		StringSerializer.Write(o, d.name);
		ListPoli_StageUnitMetadataSerializer.Write(o, d.normalMonsterDatas);
		o.Write(d.overrideHeroHeight);
		StringSerializer.Write(o, d.overrideSceneNavimesh);
		// playMode is stored as its int value. playModeMeta is always written right after it,
		// whatever the mode.
		o.Write((int)d.playMode);
		PlayModeParamsMetadataSerializer.Write(o, d.playModeMeta);
		FFVector3Serializer.Write(o, d.positionInMainCity);
		o.Write(d.sceneDataId);
		ListPoli_StageUnitMetadataSerializer.Write(o, d.vehicleUnits);
		// The view limits for friends and for players are each stored as the plain count, then
		// low, then medium, following name order. Read takes all six back as 4-byte ints.
		o.Write(d.viewFriendsCount);
		o.Write(d.viewFriendsCount_low);
		o.Write(d.viewFriendsCount_medium);
		o.Write(d.viewPlayerCount);
		o.Write(d.viewPlayerCount_low);
		o.Write(d.viewPlayerCount_medium);
		o.Write((int)d.viewPlayerMode);
		o.Write(d.viewPlayerRadius);
		ArrayWeatherMetadataSerializer.Write(o, d.weathers);
		ListPoli_StageUnitMetadataSerializer.Write(o, d.wormholeUnits);
	}
	public static Metadata.StageTemplate Read(BinaryReader o){
		// A false flag yields null without reading any further bytes, which matches the single
		// flag Write emits for a null template.
		if(!o.ReadBoolean())return null;
		Metadata.StageTemplate a=new Metadata.StageTemplate();
		a.AI = o.ReadInt32();
		a.AttackerBirthPoints = ArrayPlayerBirthPointMetadataSerializer.Read(o);
		a.AudioData = StageAudioMetadataSerializer.Read(o);
		a.BackSeatBirthPoints = ArrayPlayerBirthPointMetadataSerializer.Read(o);
		a.BloomData = BloomMetadataSerializer.Read(o);
		a.CameraData = CameraMetadataSerializer.Read(o);
		a.ColorCorrection = ColorCorrectionMetadataSerializer.Read(o);
		a.DefenderBirthPoints = ArrayPlayerBirthPointMetadataSerializer.Read(o);
		a.FriendBirthPoint = PlayerBirthPointMetadataSerializer.Read(o);
		a.Indicator = ArrayStageIndicatorMetadataSerializer.Read(o);
		a.PVPCameraData = ArrayCameraMetadataSerializer.Read(o);
		a.PlayerBirthAreas = ArrayPlayerBirthAreaMetadataSerializer.Read(o);
		a.PlayerBirthPoints = ArrayPlayerBirthPointMetadataSerializer.Read(o);
		a.UseRandomBirthArea = o.ReadBoolean();
		a.UseWeightCameraFocus = o.ReadBoolean();
		a.WorldBossBirthPoint = PlayerBirthPointMetadataSerializer.Read(o);
		a.areaUnits = ListPoli_StageUnitMetadataSerializer.Read(o);
		a.autoAttackMonsterOrder = ListListInt32Serializer.Read(o);
		a.cameraAreaUnits = ListPoli_StageUnitMetadataSerializer.Read(o);
		a.cutSceneAnimIDAfterSuccess = o.ReadInt32();
		a.cutSceneAnimIDAtStart = o.ReadInt32();
		a.endAnimPostion = FFVector3Serializer.Read(o);
		a.endAnimRotation = FFVector3Serializer.Read(o);
		a.footStepEventName = StringSerializer.Read(o);
		a.gadgets = ListPoli_StageUnitMetadataSerializer.Read(o);
		// heroHeight is the one field this method reads directly as a 4-byte float. Every other
		// direct numeric read here is a 4-byte int.
		a.heroHeight = o.ReadSingle();
		a.id = o.ReadInt32();
		a.ignoreRotationOffset = o.ReadBoolean();
		a.mainCityStageID = o.ReadInt32();
		a.missions = ArrayInt32Serializer.Read(o);
		a.moviePathAfterSuccess = StringSerializer.Read(o);
		a.moviePathAtStart = StringSerializer.Read(o);
		a.name = StringSerializer.Read(o);
		a.normalMonsterDatas = ListPoli_StageUnitMetadataSerializer.Read(o);
		a.overrideHeroHeight = o.ReadBoolean();
		a.overrideSceneNavimesh = StringSerializer.Read(o);
		// The stored int is cast without a range check, so an unknown number becomes an unnamed
		// StagePlayMode value; viewPlayerMode below is handled the same way.
		a.playMode = (Metadata.StagePlayMode)o.ReadInt32();
		a.playModeMeta = PlayModeParamsMetadataSerializer.Read(o);
		a.positionInMainCity = FFVector3Serializer.Read(o);
		a.sceneDataId = o.ReadInt32();
		a.vehicleUnits = ListPoli_StageUnitMetadataSerializer.Read(o);
		a.viewFriendsCount = o.ReadInt32();
		a.viewFriendsCount_low = o.ReadInt32();
		a.viewFriendsCount_medium = o.ReadInt32();
		a.viewPlayerCount = o.ReadInt32();
		a.viewPlayerCount_low = o.ReadInt32();
		a.viewPlayerCount_medium = o.ReadInt32();
		a.viewPlayerMode = (Metadata.ViewPlayModeType)o.ReadInt32();
		a.viewPlayerRadius = o.ReadInt32();
		a.weathers = ArrayWeatherMetadataSerializer.Read(o);
		a.wormholeUnits = ListPoli_StageUnitMetadataSerializer.Read(o);
		return a;
	}

}

}
