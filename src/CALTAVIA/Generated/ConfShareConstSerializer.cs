using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfShareConstSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfShareConst d)
		{
			#if !UNITY_EDITOR && UNITY_IOS
			o.Write (d != null);
			if (d == null) return;
			ArrayConfKeyAndSecretSerializer.LuaWrite(o, d.SinaWeibo);
			ArrayConfKeyAndSecretSerializer.LuaWrite(o, d.WeixinMoments);
			StringSerializer.LuaWrite(o, d.facebookIcon);
			o.Write (d.limitClickTime);
			StringSerializer.LuaWrite(o, d.lineIcon);
			StringSerializer.LuaWrite(o, d.troopBg);
			StringSerializer.LuaWrite(o, d.twitterIcon);
			StringSerializer.LuaWrite(o, d.wechatIcon);
			StringSerializer.LuaWrite(o, d.weiboIcon);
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
			 Write (writer, (ConfShareConst)o);
		}
		
		public static ConfShareConst Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			if (!__v) return null;
			var d = new ConfShareConst();
			d.SinaWeibo = ArrayConfKeyAndSecretSerializer.Read(o);
			d.WeixinMoments = ArrayConfKeyAndSecretSerializer.Read(o);
			d.facebookIcon = StringSerializer.Read(o);
			d.limitClickTime = o.ReadSingle();
			d.lineIcon = StringSerializer.Read(o);
			d.troopBg = StringSerializer.Read(o);
			d.twitterIcon = StringSerializer.Read(o);
			d.wechatIcon = StringSerializer.Read(o);
			d.weiboIcon = StringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfShareConst d)
		{
			o.Write (d != null);
			if (d == null) return;
			ArrayConfKeyAndSecretSerializer.Write(o, d.SinaWeibo);
			ArrayConfKeyAndSecretSerializer.Write(o, d.WeixinMoments);
			StringSerializer.Write(o, d.facebookIcon);
			o.Write (d.limitClickTime);
			StringSerializer.Write(o, d.lineIcon);
			StringSerializer.Write(o, d.troopBg);
			StringSerializer.Write(o, d.twitterIcon);
			StringSerializer.Write(o, d.wechatIcon);
			StringSerializer.Write(o, d.weiboIcon);
		}
	}
}
