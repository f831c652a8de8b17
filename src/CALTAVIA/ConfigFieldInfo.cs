/*
 * Describes one configuration field to load: its name, its element type, a second type used as the
 * value type in key-value mode, the key field name, the load mode, and flags for preloading and
 * Lua generation. The constructor copies each argument into the matching field. The parameters
 * map, key, lua, luaOnly and preload are optional, and key defaults to id, so a Const-mode entry
 * needs only a name, a type and a mode.
 */
using System;

namespace CALTAVIA
{
	public class ConfigFieldInfo
	{
        public enum Mode
        {
            Const = 0,       //保存整表数据
            KeyValue = 1,    //保存键值对Key=>keyValue
        }

	    public string name;             //属性名
	    public Type elemType;           //ElemType
        public Type elemBaseType;       //1. Mode.Const 只处理List<>,不处理Dict
                                        //2. Mode.KeyValue 时将是字典类型，表示为Dictionary<ElemType, ElemBaseType>
	    public string idFieldName = "id"; //保存字典时的键fieldName
	    public Mode mode;               //加载模式
	    public bool preload;            //是否预加载
        public bool lua;                //是否会生成lua属性配置
        public bool luaOnly;            //只生成lua属性配置，不生成c#属性配置

        public ConfigFieldInfo(string name, Type type, Mode mode, Type map = null, string key = "id", bool lua = false, bool luaOnly = false, bool preload = false)
		{
			this.name = name;
			this.elemType = type;
			this.elemBaseType = map;
			this.idFieldName = key;
			this.mode = mode;
            this.lua = lua;
            this.luaOnly = luaOnly;
			this.preload = preload;
		}
	}
}
