/*
 * Creates stage units from stage metadata and registers each one with StageUnitManager under an
 * id. SpawnStageUnit dispatches on the metadata type to a spawn method. Monster spawns go through
 * CreateMonster, which looks up the NPC template and builds either a talking NPC or a plain
 * monster. Most units are built with the fight core given to SetCore, so that call must come
 * first. Birth point units instead get FightCore.UnimplementedCore.
 */
using System;
using System.Collections.Generic;
using Metadata;
using CALTAVIA;
using CALTAVIA.Fight;
using Unique;
using Unique.StageUnits;
using Client.StageUnits;
using Client;
using FFRotation = CALTAVIA.FFRotation1;

namespace Client.Simulator
{
    // 模拟器
    public class SimulatorImpl : Singleton<SimulatorImpl>
    {
        private CALTAVIA.Fight.FightCore core;
        public void SetCore(CALTAVIA.Fight.FightCore core)
        {
            this.core = core;
        }
        public StageUnit SpawnStageUnit(StageUnitMetadata sut, bool bornVisible)
        {

            // Each case casts the metadata to the subclass its type names. An unlisted type
            // returns null and spawns nothing.
            switch (sut.type)
            {
                case StageUnitMetadataType.NormalMonster:
                    return SpawnNormalMonster(sut as NormalMonsterMetadata, bornVisible);
                case StageUnitMetadataType.MonsterBirthPoint:
                    return SpawnMonsterBirthPoint(sut as MonsterBirthPointMetadata, bornVisible);
                case StageUnitMetadataType.MonsterGroupBirthPoint:
                    return SpawnMonsterGroupBirthPoint(sut as MonsterGroupBirthPointMetadata, bornVisible);
                case StageUnitMetadataType.Gadget:
                    return SpawnGadget(sut as GadgetMetadata);
                case StageUnitMetadataType.AreaUnit:
                    return SpawnAreaUnit(sut as AreaUnitMetadata);
                case StageUnitMetadataType.WormholeUnit:
                    return SpawnWormholeUnit(sut as WormholeUnitMetadata);
                case StageUnitMetadataType.CameraAreaUnit:
                    return SpawnCameraAreaUnit(sut as CameraAreaUnitMetadata);
                case StageUnitMetadataType.VehicleUnit:
                    return SpawnVehicleUnit(sut as VehicleUnitMetaData);
                default:
                    //至少应该添加类型
                    return null;
            }
        }

        public void DestroyAllMonster()
        {
            StageUnitManager.Instance.DestroyStageUnit(UnitType.UnitTypeMonster);
        }

        public void SpawnAllGadget(CALTAVIA.Fight.Stage stage, Action<Gadget, GadgetMetadata> onAdd = null)
        {
            // Every gadget in the stage template is spawned. onAdd is called for each one after it
            // is placed.
            List<StageUnitMetadata> list = stage.template.GetList(StageUnitMetadataType.Gadget);
            for (int i = 0; i < list.Count; ++i)
            {
                StageUnitMetadata sut = list[i];
                GadgetMetadata gadMeta = sut as GadgetMetadata;
                SpawnGadget(gadMeta, onAdd);
            }
        }
        public void DestroyAllGadget()
        {
            StageUnitManager.Instance.DestroyStageUnit(UnitType.UnitTypeGadget);
        }

        // 创建怪物出生点
        public StageUnit SpawnMonsterBirthPoint(MonsterBirthPointMetadata sut, bool bornVisible)
        {
            // The birth point is registered under the metadata id, and then spawns its monsters
            // straight away.
            MonsterBirthPointUnit birth = StageUnitManager.Instance.AddUnit<MonsterBirthPointUnit>(sut.id, new MonsterBirthPointUnit(FightCore.UnimplementedCore, sut));
            birth.groupId = sut.group;

            // 创建怪物
            birth.SpawnMonster(bornVisible);
            return birth;
        }
        // 创建怪物（可能有多个）的出生点
        public MonsterGroupBirthPointUnit SpawnMonsterGroupBirthPoint(MonsterGroupBirthPointMetadata sut, bool bornVisible)
        {
            MonsterGroupBirthPointUnit birth = StageUnitManager.Instance.AddUnit<MonsterGroupBirthPointUnit>(sut.id, new MonsterGroupBirthPointUnit(FightCore.UnimplementedCore, sut));
            birth.groupId = sut.group;

            // 创建怪物
            birth.SpawnMonster(bornVisible);
            return birth;
        }


        // 外部创建怪物，包括剧情等。
        public Monster SpawnMonster(StageUnitMetadata sut, int npcTemplateID, bool bornVisible)
        {
            // SpawnMonster takes a fresh unit id and uses the metadata only for group, position,
            // orientation and the attached metadata. The template comes from npcTemplateID.
            int npcId = GetNextNPCID();
            Monster newMonster = CreateMonster(npcId, npcTemplateID, sut.group, sut.position, sut.orientation, bornVisible, sut);
            return newMonster;
        }



        // 隐藏和管理npc表就没有必要了。兼容已有会消失的npc和更改为不会消失的npc。
        int lastNPCId = 0;
        public int GetNextNPCID()
        {
            // When the next id would reach 5000, the counter restarts from 0. Existing unit ids
            // still keep the result above them.
            if (lastNPCId + 1 >= 5000)
            {
                lastNPCId = 0;
            }

            int npcid = 1;
            if (StageManager.Instance.CurrentStage != null && StageManager.Instance.CurrentStage.template != null)
            {
                npcid = StageManager.Instance.CurrentStage.template.GetNextUnitID(StageUnitMetadataType.NormalMonster);
            }

            // The result is the largest of: the template's next monster id, the highest monster id
            // + 1, the highest talking NPC id + 1, and lastNPCId + 1. For example, with values 12,
            // 21, 4 and 8, it returns 21 and stores it as lastNPCId.
            npcid = Math.Max(StageUnitManager.Instance.GetMaxUnitID(UnitType.UnitTypeMonster) + 1, npcid);
            npcid = Math.Max(StageUnitManager.Instance.GetMaxUnitID(UnitType.UnitTypeTalkingNPC) + 1, npcid);
            npcid = Math.Max(lastNPCId + 1, npcid);

            lastNPCId = npcid;

            return npcid;
        }


        public void DestroyNormalMonster(Monster monster)
        {
            StageUnitManager.Instance.DestroyStageUnit(monster);
        }


        // 外部创建怪物，包括剧情等。
        public Monster CreateMonster(int unitId, int npcId, int group, FFVector3 pos, FFVector3 rot, bool bornVisible, StageUnitMetadata meta)
        {
            // An unknown template logs an error and returns null without registering anything.
            NPCTemplate npcTemplate = Config.Get<NPCTemplate>(npcId);
            if (npcTemplate == null)
            {
                LogMan.Error("没有id={0}的怪物", npcId);
                return null;
            }

            Monster monster;
            // Talking NPCs get their own unit class. Both kinds receive the metadata before they
            // are registered.
            if (npcTemplate.monsterType == MonsterType.TalkingNPC)
            {
                var npcCharac = new TalkingNPCUnit(core, npcId, group, pos, FFRotation.Euler(rot), bornVisible);
                npcCharac.SetMetaData(meta);
                monster = StageUnitManager.Instance.AddUnit(unitId, npcCharac) as Monster;
            }
            else
            {
                var npcCharac = new Monster(core, npcId, group, pos, FFRotation.Euler(rot), bornVisible);
                npcCharac.SetMetaData(meta);
                monster = StageUnitManager.Instance.AddUnit(unitId, npcCharac);
            }

            // Asserts that registration produced a Monster for both kinds.
            Global.Assert(monster != null);
            return monster;
        }

        private StageUnit SpawnVehicleUnit(VehicleUnitMetaData sut, Action<VehicleUnit, VehicleUnitMetaData> onAdd = null)
        {
            VehicleUnit ba = StageUnitManager.Instance.AddUnit<VehicleUnit>(sut.id, new VehicleUnit(core, sut));
            ba.groupId = sut.group;
            ba.SetPosition(sut.position);
            ba.SetRotation(FFRotation.Euler(sut.orientation));

            if (onAdd != null)
            {
                onAdd(ba, sut);
            }

            return ba;
        }

        private StageUnit SpawnWormholeUnit(WormholeUnitMetadata sut, Action<WormholeUnit, WormholeUnitMetadata> onAdd = null)
        {
            WormholeUnit wormhole = StageUnitManager.Instance.AddUnit<WormholeUnit>(sut.id, new WormholeUnit(core, sut));
            wormhole.groupId = sut.group;

            if (onAdd != null)
            {
                onAdd(wormhole, sut);
            }

            return wormhole;
        }

        // 创建普通恶魔
        private StageUnit SpawnNormalMonster(NormalMonsterMetadata sut, bool bornVisible, Action<Monster, NormalMonsterMetadata> onAdd = null)
        {
            // Units marked as hidden on low devices are skipped on such devices and return null.
            if (sut.showInLowDevice == false && FightExteranlAPI.Instance.IsLowDevice())
                return null;
            Monster mast = CreateMonster(sut.id, sut.monsterTemplateID, sut.group, sut.position, sut.orientation, bornVisible, sut);
            if (mast != null)
            {
                if (onAdd != null)
                {
                    onAdd(mast, sut);
                }
            }

            return mast;
        }

        private StageUnit SpawnAreaUnit(AreaUnitMetadata sut)
        {
            // Area units marked hideInAndroid are skipped on Android, and also when the editor
            // debug resource type is Android.
            if (sut.hideInAndroid && (PlatformInfo.Platform == Platform.Android || App.Instance.editorDebug.resType == ConfEditorDebug.ResType.Android))
            {
                return null;
            }

            AreaUnit area = new AreaUnit(core, sut);
            area.groupId = sut.group;
            StageUnitManager.Instance.AddUnit(sut.id, area);
            return area;
        }

        private StageUnit SpawnCameraAreaUnit(CameraAreaUnitMetadata sut)
        {
            CameraAreaUnit area = new CameraAreaUnit(core, sut);
            area.groupId = sut.group;
            StageUnitManager.Instance.AddUnit(sut.id, area);
            return area;
        }
        private StageUnit SpawnGadget(GadgetMetadata sut, Action<Gadget, GadgetMetadata> onAdd = null)
        {
            // The gadget receives its metadata id both in its constructor and as its registration
            // id. Scale is applied evenly on all three axes.
            Gadget gadget = StageUnitManager.Instance.AddUnit(sut.id, new Gadget(core, sut, sut.id));
            gadget.groupId = sut.group;
            gadget.SetPosition(sut.position);
            gadget.SetRotation(FFRotation.Euler(sut.orientation));
            gadget.SetScale(new FFVector3(sut.scale, sut.scale, sut.scale));

            if (onAdd != null)
            {
                onAdd(gadget, sut);
            }

            return gadget;
        }


    }

}
