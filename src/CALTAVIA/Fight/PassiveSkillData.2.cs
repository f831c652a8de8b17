/*
 * Builds the runtime view of one passive skill for an ID and a requested level. ReBuild fetches
 * the editor data, the ConfPassiveSkill row and that level's common data, and both the constructor
 * and Clone call it. IsActive is true only when all three lookups succeeded.
 */
using System;

namespace CALTAVIA.Fight{
	public class PassiveSkillData : ISkillData {
		public readonly int ID;
		private readonly int Level;
		public PassiveSkillEditorData data;
		public ConfPassiveSkill conf;
		public SkillCommonData commondata;
		
		public PassiveSkillData(int id, int level) {
			ID = id;
			Level = level;
			ReBuild();
		}
		
		public void ReBuild(){
			data = SkillEditorDataManager.Instance.GetPassiveSkillEditorData(ID);
			conf = Config.Get<ConfPassiveSkill>(ID);
			var lvl = Level;
			if(data != null){
				if(conf != null){
					// Only the local copy is clamped: 0 or less becomes 1, and above max_level
					// becomes max_level but at least 1 (max_level 5, level 8 uses 5). GetLevel
					// still returns the requested value.
					if(lvl <= 0){
						lvl = 1;
					}else if(lvl > conf.max_level){
						lvl = Math.Max(1, conf.max_level);
					}
					commondata = conf.GetSkillCommonData(lvl);
				}else{
					LogMan.ErrorOnce("技能{0}没有刷表的配置！！！", ID);
				}
			}else{
				LogMan.ErrorOnce("技能{0}找不到编辑器配置！！！", ID);
			}
		}
		
		public bool IsActive(){
			return data != null && conf != null && commondata != null;
		}
		
		public object Clone(){
			var other = (PassiveSkillData)this.MemberwiseClone();
			other.ReBuild();
			return other;
		}
		
		public SkillBaseType GetBaseType(){
			return SkillBaseType.PassiveSkill;
		}
		
		public int GetID(){
			return ID;
		}
		
		public int GetGroup(){
			if(data != null){
				return data.Group;
			}
			return -1;			
		}

		public int GetLevel()
		{
			return Level;
		}
		
		public string GetName(){
			if(conf != null){
				return conf.name;
			}
            return Language.Get("boot.not.found");
		}
		
	}
}
