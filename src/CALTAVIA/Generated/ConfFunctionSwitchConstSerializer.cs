/*
 * Converts the ConfFunctionSwitchConst record to and from binary through static Read and Write
 * methods, which the IConfigSerializer members forward to. After a leading presence flag, fields
 * go out in one fixed order mixing a 4-byte float, 32-bit ints, one-byte booleans, strings via
 * StringSerializer and one string array. Read must consume the stream in exactly that sequence,
 * since nothing in the layout marks where one field ends and the next begins.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFunctionSwitchConstSerializer : IConfigSerializer {
		
    /// <summary>
    /// No field metadata; the getter returns null.
    /// </summary>
    public ConfigFieldInfo[] Fields { 
        get { 
return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
         return Read(reader); 
    }

    /// <summary>
    /// Casting a null o succeeds and writes a single false byte; any other type throws
    /// InvalidCastException.
    /// </summary>
    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
         Write(writer, (ConfFunctionSwitchConst)o); 
    }
    /// <summary>
    /// A false flag returns null with no further reads.
    /// </summary>
    public static ConfFunctionSwitchConst Read (BinaryReader o) {
        if (!o.ReadBoolean())
            return null;
        ConfFunctionSwitchConst d = new ConfFunctionSwitchConst();
        d.charge_money_with_another_money_ratio = o.ReadSingle();
        d.charge_tip_url = StringSerializer.Read(o);
        d.check_outside_achievement_got = o.ReadBoolean();
        d.contact_customer_services_url = StringSerializer.Read(o);
        d.disable_dlg_player_info_private_chat = o.ReadBoolean();
        d.disable_troop_hero_icon_jump = o.ReadBoolean();
        d.disable_unifiedicon_vip = o.ReadBoolean();
        d.download_and_login_feecback = o.ReadBoolean();
        d.enable_announcement = o.ReadBoolean();
        d.enable_bugreport = o.ReadBoolean();
        d.flmobile_guide_url = StringSerializer.Read(o);
        d.flmobile_question_url = StringSerializer.Read(o);
        d.flomobile_notice_url = StringSerializer.Read(o);
        d.gift_code_get_url = StringSerializer.Read(o);
        d.jump_seconds = o.ReadInt32();
        d.jump_to_appstore_url = StringSerializer.Read(o);
        d.jump_to_googleplay_url = StringSerializer.Read(o);
        d.maintown_facebook_url = StringSerializer.Read(o);
        d.market_name = StringSerializer.Read(o);
        d.package_name = StringSerializer.Read(o);
        d.shield_randomname = o.ReadBoolean();
        d.show_announcement_only_logined = o.ReadBoolean();
        d.show_charge_money_with_another_money = o.ReadBoolean();
        d.show_dailygift = o.ReadBoolean();
        d.show_logingift = o.ReadBoolean();
        d.show_setting_specail_page = o.ReadBoolean();
        d.show_thirdpart_charge_interface_rolelevel = o.ReadInt32();
        d.show_thirdparty_charge_interface_android = o.ReadBoolean();
        d.show_thirdparty_charge_interface_ios = o.ReadBoolean();
        d.small_pkg_use_movie = o.ReadBoolean();
        // This is the only array field. How many bytes it takes is decided by
        // ArrayStringSerializer, so the final string is read only after that helper has consumed
        // its data.
        d.small_pkg_use_movie_names = ArrayStringSerializer.Read(o);
        d.time_extra_detail = StringSerializer.Read(o);
        return d;
    }
    /// <summary>
    /// Each line must mirror the assignment at the same position in Read. Adding a field means
    /// adding it at the same spot in both methods, or every later value is read from the wrong
    /// bytes. If the stream is truncated, Read throws EndOfStreamException partway through.
    /// </summary>
    public static void Write (BinaryWriter o, ConfFunctionSwitchConst d) {
        o.Write(d != null);
        if (d == null)
            return;
        // Written as a 4-byte single, matching ReadSingle.
        o.Write(d.charge_money_with_another_money_ratio);
        StringSerializer.Write(o, d.charge_tip_url);
        o.Write(d.check_outside_achievement_got);
        StringSerializer.Write(o, d.contact_customer_services_url);
        o.Write(d.disable_dlg_player_info_private_chat);
        o.Write(d.disable_troop_hero_icon_jump);
        o.Write(d.disable_unifiedicon_vip);
        o.Write(d.download_and_login_feecback);
        o.Write(d.enable_announcement);
        o.Write(d.enable_bugreport);
        StringSerializer.Write(o, d.flmobile_guide_url);
        StringSerializer.Write(o, d.flmobile_question_url);
        StringSerializer.Write(o, d.flomobile_notice_url);
        StringSerializer.Write(o, d.gift_code_get_url);
        o.Write(d.jump_seconds);
        StringSerializer.Write(o, d.jump_to_appstore_url);
        StringSerializer.Write(o, d.jump_to_googleplay_url);
        StringSerializer.Write(o, d.maintown_facebook_url);
        StringSerializer.Write(o, d.market_name);
        StringSerializer.Write(o, d.package_name);
        o.Write(d.shield_randomname);
        o.Write(d.show_announcement_only_logined);
        o.Write(d.show_charge_money_with_another_money);
        o.Write(d.show_dailygift);
        o.Write(d.show_logingift);
        o.Write(d.show_setting_specail_page);
        o.Write(d.show_thirdpart_charge_interface_rolelevel);
        o.Write(d.show_thirdparty_charge_interface_android);
        o.Write(d.show_thirdparty_charge_interface_ios);
        o.Write(d.small_pkg_use_movie);
        ArrayStringSerializer.Write(o, d.small_pkg_use_movie_names);
        StringSerializer.Write(o, d.time_extra_detail);
    }
	}
}
