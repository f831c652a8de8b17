using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfSharePlatformKeySerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfSharePlatformKey d)
		{
			#if !UNITY_EDITOR && UNITY_IOS
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.androidValid);
			o.Write (d.facebookValid);
			o.Write (d.id);
			o.Write (d.iosValid);
			LineSerializer.LuaWrite(o, d.line);
			StringSerializer.LuaWrite(o, d.qrCode);
			StringSerializer.LuaWrite(o, d.shareSDKKeyAndroid);
			StringSerializer.LuaWrite(o, d.shareSDKKeyIOS);
			TwitterSerializer.LuaWrite(o, d.twitter);
			WechatSerializer.LuaWrite(o, d.wechat);
			WeiboSerializer.LuaWrite(o, d.weibo);
			#endif
		}
		
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			 Write (writer, (ConfSharePlatformKey)o);
		}
		
		public static ConfSharePlatformKey Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			if (!__v) return null;
			var d = new ConfSharePlatformKey();
			d.androidValid = o.ReadBoolean();
			d.facebookValid = o.ReadBoolean();
			d.id = o.ReadInt32();
			d.iosValid = o.ReadBoolean();
			d.line = LineSerializer.Read(o);
			d.qrCode = StringSerializer.Read(o);
			d.shareSDKKeyAndroid = StringSerializer.Read(o);
			d.shareSDKKeyIOS = StringSerializer.Read(o);
			d.twitter = TwitterSerializer.Read(o);
			d.wechat = WechatSerializer.Read(o);
			d.weibo = WeiboSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfSharePlatformKey d)
		{
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.androidValid);
			o.Write (d.facebookValid);
			o.Write (d.id);
			o.Write (d.iosValid);
			LineSerializer.Write(o, d.line);
			StringSerializer.Write(o, d.qrCode);
			StringSerializer.Write(o, d.shareSDKKeyAndroid);
			StringSerializer.Write(o, d.shareSDKKeyIOS);
			TwitterSerializer.Write(o, d.twitter);
			WechatSerializer.Write(o, d.wechat);
			WeiboSerializer.Write(o, d.weibo);
		}
	}
}
