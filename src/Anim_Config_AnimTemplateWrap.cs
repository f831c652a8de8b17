/*
 * Exposes Anim.Config.AnimTemplate objects to Lua scripts. Register builds a table of callable
 * methods and a table of named fields, each field tied to a get_ and a set_ callback, and hands
 * both to LuaScriptMgr.RegisterLib under the Lua name Anim.Config.AnimTemplate. After that, Lua
 * reaches the C# object only through these static callbacks. Each callback takes the Lua state,
 * reads its arguments off the Lua stack and returns how many results it pushed. Getters read the
 * target from stack slot 1 and push one converted value, while setters read the target from slot 1
 * and the new value from slot 3.
 */
using LuaInterface;

/// <summary>
/// Static holder for the binding callbacks; it keeps no per-object state, only the shared classType
/// field at the bottom.
/// </summary>
public class Anim_Config_AnimTemplateWrap
{
	/// <summary>
	/// Must be called with a Lua state's pointer before any script in that state can call New,
	/// Clone or GetClassType or touch a field.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Lua-visible methods: New maps to the zero-argument constructor wrapper, while Clone and
		// GetClassType map to the callbacks of the same names.
		LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("Clone", Clone),
		new LuaMethod("New", _CreateAnim_Config_AnimTemplate),
		new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs the Lua field name with its getter and setter. The string is what
		// scripts index and is independent of the C# member the callbacks touch, so renaming a
		// member means editing both callbacks but not this string.
		LuaField[] fields = new LuaField[]{
		new LuaField("id", get_id, set_id),
		new LuaField("name", get_name, set_name),
		new LuaField("resource", get_resource, set_resource),
		new LuaField("start_unit_guid", get_start_unit_guid, set_start_unit_guid),
		new LuaField("stick_to_start_unit", get_stick_to_start_unit, set_stick_to_start_unit),
		new LuaField("frame_rate", get_frame_rate, set_frame_rate),
		new LuaField("time_span", get_time_span, set_time_span),
		new LuaField("camera_time_before", get_camera_time_before, set_camera_time_before),
		new LuaField("camera_time_after", get_camera_time_after, set_camera_time_after),
		new LuaField("allow_multi_instances", get_allow_multi_instances, set_allow_multi_instances),
		new LuaField("enable_screen_fade_before_anim", get_enable_screen_fade_before_anim, set_enable_screen_fade_before_anim),
		new LuaField("screen_fade_before_anim", get_screen_fade_before_anim, set_screen_fade_before_anim),
		new LuaField("enable_screen_fade_after_anim", get_enable_screen_fade_after_anim, set_enable_screen_fade_after_anim),
		new LuaField("screen_fade_after_anim", get_screen_fade_after_anim, set_screen_fade_after_anim),
		new LuaField("always_enable_letterbox", get_always_enable_letterbox, set_always_enable_letterbox),
		new LuaField("always_hide_ui", get_always_hide_ui, set_always_hide_ui),
		new LuaField("pause_fight", get_pause_fight, set_pause_fight),
		new LuaField("play_once", get_play_once, set_play_once),
		new LuaField("skip_time", get_skip_time, set_skip_time),
		new LuaField("ticking_type", get_ticking_type, set_ticking_type),
		new LuaField("keep_camera_effects_after_anim", get_keep_camera_effects_after_anim, set_keep_camera_effects_after_anim),
		new LuaField("position", get_position, set_position),
		new LuaField("euler_angles", get_euler_angles, set_euler_angles),
		new LuaField("units", get_units, set_units),
		};

		// Registers both tables under the dotted name scripts use, passing typeof(object) as the
		// base type.
		LuaScriptMgr.RegisterLib(L, "Anim.Config.AnimTemplate", typeof(Anim.Config.AnimTemplate), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native code calls back into, which Mono's
	/// ahead-of-time targets need for methods handed to Lua as C functions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAnim_Config_AnimTemplate(System.IntPtr L)
	{
		// Counts the arguments on the stack, and only the empty call is accepted.
		// Anim.Config.AnimTemplate.New() succeeds, while New(x), or a colon call that passes the
		// table as self, has a count of 1 and falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Anim.Config.AnimTemplate obj = new Anim.Config.AnimTemplate();
			// Pushes the new object as the single result, matching the return value of 1.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// In the Lua C API, luaL_error raises an error instead of returning, so the return 0 after
		// it only satisfies the method signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: Anim.Config.AnimTemplate.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the shared classType field, the System.Type of AnimTemplate, as one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(System.IntPtr L)
	{
		// Every getter follows this pattern. Slot 1 holds the object being indexed, and the cast
		// throws InvalidCastException if it holds some other C# type. A null target is reported
		// through NilTargetError with the field name before the field is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");

		// Each getter returns 1 because it pushes exactly one value.
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_resource(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "resource");

		LuaScriptMgr.Push(L, obj.resource);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_start_unit_guid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "start_unit_guid");

		LuaScriptMgr.Push(L, obj.start_unit_guid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_stick_to_start_unit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "stick_to_start_unit");

		LuaScriptMgr.Push(L, obj.stick_to_start_unit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_frame_rate(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "frame_rate");

		LuaScriptMgr.Push(L, obj.frame_rate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_time_span(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "time_span");

		LuaScriptMgr.Push(L, obj.time_span);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_camera_time_before(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "camera_time_before");

		LuaScriptMgr.Push(L, obj.camera_time_before);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_camera_time_after(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "camera_time_after");

		LuaScriptMgr.Push(L, obj.camera_time_after);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_allow_multi_instances(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "allow_multi_instances");

		LuaScriptMgr.Push(L, obj.allow_multi_instances);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable_screen_fade_before_anim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "enable_screen_fade_before_anim");

		LuaScriptMgr.Push(L, obj.enable_screen_fade_before_anim);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_screen_fade_before_anim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "screen_fade_before_anim");

		// The two Color fields, position and euler_angles go through PushValue instead of Push.
		// Their setters read them back with GetNetObject and a type argument.
		LuaScriptMgr.PushValue(L, obj.screen_fade_before_anim);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable_screen_fade_after_anim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "enable_screen_fade_after_anim");

		LuaScriptMgr.Push(L, obj.enable_screen_fade_after_anim);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_screen_fade_after_anim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "screen_fade_after_anim");

		LuaScriptMgr.PushValue(L, obj.screen_fade_after_anim);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_always_enable_letterbox(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "always_enable_letterbox");

		LuaScriptMgr.Push(L, obj.always_enable_letterbox);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_always_hide_ui(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "always_hide_ui");

		LuaScriptMgr.Push(L, obj.always_hide_ui);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pause_fight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "pause_fight");

		LuaScriptMgr.Push(L, obj.pause_fight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_play_once(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "play_once");

		LuaScriptMgr.Push(L, obj.play_once);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skip_time(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "skip_time");

		LuaScriptMgr.Push(L, obj.skip_time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ticking_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "ticking_type");

		// ticking_type crosses into Lua as its underlying int, so scripts see a number rather than
		// a member name. set_ticking_type reverses the conversion.
		LuaScriptMgr.Push(L, (int)obj.ticking_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_keep_camera_effects_after_anim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "keep_camera_effects_after_anim");

		LuaScriptMgr.Push(L, obj.keep_camera_effects_after_anim);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_position(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "position");

		LuaScriptMgr.PushValue(L, obj.position);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_euler_angles(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "euler_angles");

		LuaScriptMgr.PushValue(L, obj.euler_angles);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_units(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "units");

		// The whole units array goes to PushArray. set_units replaces the array reference instead
		// of editing elements in place.
		LuaScriptMgr.PushArray(L, obj.units);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(System.IntPtr L)
	{
		// Setters use the same null-target check, then read the new value from slot 3, as in a Lua
		// __newindex call of (object, key, value). They push nothing, so each returns 0.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");

		// Lua numbers arrive as double, and the int cast truncates toward zero, so 3.9 becomes 3
		// and -2.7 becomes -2. frame_rate uses the same conversion.
		obj.id=(int)LuaScriptMgr.GetNumber(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");

		// name, resource and start_unit_guid are all read with GetString from slot 3.
		obj.name=LuaScriptMgr.GetString(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_resource(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "resource");

		obj.resource=LuaScriptMgr.GetString(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_start_unit_guid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "start_unit_guid");

		obj.start_unit_guid=LuaScriptMgr.GetString(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_stick_to_start_unit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "stick_to_start_unit");

		// Boolean fields go through GetBoolean. stick_to_start_unit, allow_multi_instances, both
		// fade enables, letterbox, hide_ui, pause_fight, play_once and
		// keep_camera_effects_after_anim all use this call.
		obj.stick_to_start_unit=LuaScriptMgr.GetBoolean(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_frame_rate(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "frame_rate");

		obj.frame_rate=(int)LuaScriptMgr.GetNumber(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_time_span(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "time_span");

		// The double from Lua is narrowed to float, so a value such as 0.1 is stored as the
		// nearest float, about 0.100000001. camera_time_before, camera_time_after and skip_time
		// use the same narrowing.
		obj.time_span=(float)LuaScriptMgr.GetNumber(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_camera_time_before(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "camera_time_before");

		obj.camera_time_before=(float)LuaScriptMgr.GetNumber(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_camera_time_after(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "camera_time_after");

		obj.camera_time_after=(float)LuaScriptMgr.GetNumber(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_allow_multi_instances(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "allow_multi_instances");

		obj.allow_multi_instances=LuaScriptMgr.GetBoolean(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enable_screen_fade_before_anim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "enable_screen_fade_before_anim");

		obj.enable_screen_fade_before_anim=LuaScriptMgr.GetBoolean(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_screen_fade_before_anim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "screen_fade_before_anim");

		// GetNetObject is given Anim.Config.Color as the expected type, and its result is cast to
		// that type before assignment. screen_fade_after_anim uses the same call.
		obj.screen_fade_before_anim = (Anim.Config.Color)LuaScriptMgr.GetNetObject(L, 3, typeof(Anim.Config.Color));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enable_screen_fade_after_anim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "enable_screen_fade_after_anim");

		obj.enable_screen_fade_after_anim=LuaScriptMgr.GetBoolean(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_screen_fade_after_anim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "screen_fade_after_anim");

		obj.screen_fade_after_anim = (Anim.Config.Color)LuaScriptMgr.GetNetObject(L, 3, typeof(Anim.Config.Color));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_always_enable_letterbox(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "always_enable_letterbox");

		obj.always_enable_letterbox=LuaScriptMgr.GetBoolean(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_always_hide_ui(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "always_hide_ui");

		obj.always_hide_ui=LuaScriptMgr.GetBoolean(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pause_fight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "pause_fight");

		obj.pause_fight=LuaScriptMgr.GetBoolean(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_play_once(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "play_once");

		obj.play_once=LuaScriptMgr.GetBoolean(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skip_time(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "skip_time");

		obj.skip_time=(float)LuaScriptMgr.GetNumber(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ticking_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "ticking_type");

		// The double is first truncated to int and then cast to AnimTickType. C# accepts any int
		// in this cast, so 2.8 becomes the value 2, and a number with no named member is stored
		// unchanged.
		obj.ticking_type = (Anim.Config.AnimTickType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_keep_camera_effects_after_anim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "keep_camera_effects_after_anim");

		obj.keep_camera_effects_after_anim=LuaScriptMgr.GetBoolean(L,3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_position(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "position");

		// position and euler_angles both take an Anim.Config.Vector3 fetched by type from slot 3.
		obj.position = (Anim.Config.Vector3)LuaScriptMgr.GetNetObject(L, 3, typeof(Anim.Config.Vector3));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_euler_angles(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "euler_angles");

		obj.euler_angles = (Anim.Config.Vector3)LuaScriptMgr.GetNetObject(L, 3, typeof(Anim.Config.Vector3));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_units(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "units");

		// GetArrayObject reads slot 3 as an array of AnimUnit, and the result replaces obj.units
		// as a whole.
		obj.units = LuaScriptMgr.GetArrayObject<Anim.Config.AnimUnit>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clone(System.IntPtr L)
	{
		// Clone requires exactly one argument, the object itself, which the colon call
		// template:Clone() supplies.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike the field callbacks, this fetches the object through GetNetObjectSelf and passes
		// the Lua type name as well.
		Anim.Config.AnimTemplate obj = (Anim.Config.AnimTemplate)LuaScriptMgr.GetNetObjectSelf(L, 1, "Anim.Config.AnimTemplate");
		// The copy comes from AnimTemplate.Clone, so how deep it goes is decided there and not in
		// this wrapper.
		Anim.Config.AnimTemplate o = obj.Clone();
		// The copy is pushed as its own Lua object, so field assignments from Lua on the result
		// target the copy.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Set once when the class is initialized and shared by every GetClassType call.
	/// </summary>
	static System.Type classType = typeof(Anim.Config.AnimTemplate);
}
