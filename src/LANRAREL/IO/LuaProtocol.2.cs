/*
 * Builds protocol objects whose encoding, decoding and text form are handled through Lua calls,
 * with type, name and max size taken from the per-type ConfProtocol. Marshalling runs the Lua
 * EncodeData function and then appends the bytes last handed to SetData.
 */
using System.Text;

using LANRAREL.Common;
using CALTAVIA;


namespace LANRAREL.IO
{
    /// <summary>
    /// 用于lua 实现
    /// 创建lua只能用lua的创建方法
    /// </summary>
    public class LuaProtocol : Protocol
    {
        /// <summary>
        /// Holds the array last given to SetData; marshal appends it as-is.
        /// </summary>
        byte[] data;
        private string name;

		private LANRAREL.Common.ConfProtocol conf = null;
        public LuaProtocol(LANRAREL.Common.ConfProtocol conf) : base (conf.type, 0)
        {
            this.conf = conf;
            name = conf.name;
            __maxsize__ = conf.maxsize;
        }

        /// <summary>
        /// 创建lua实现的协议类
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static LuaProtocol CreateLuaProtocol(int type)
        {
            ConfProtocol conf = ProtocolAndDataManager.Instance.GetConfProtocol(type);
            // An unknown type yields null rather than an exception, so callers must check the
            // result.
            if (conf != null)
            {
                LuaProtocol lp = new LuaProtocol(conf);
                return lp;
            }
            return null;
        }

        /// <summary>
        /// 返回协议名
        /// </summary>
        public override string Name { get { return name; } }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            // Uses the Lua __tostring result when it returns a string, otherwise base.ToString().
            return sb.Append('{').Append(Name).Append(':').Append(LuaExtension.CallLuaReturnObject(this, "__tostring") as string ?? base.ToString()).Append(", type = ").Append(GetProtocolType()).Append(", serial = ").Append(GetSerial()).Append('}');
        }

        public void SetData(byte[] data)
        {
            this.data = data;
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // EncodeData runs before the check below, so any SetData call it makes is seen in this
            // same marshal.
            LuaExtension.CallLua(this, "EncodeData");

            // When data is null, nothing is appended and the stream is returned unchanged.
            if (data != null)
            {
                os.insert(os.size(), data);
            }
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os)
        {
            // Decoding is delegated wholly to VirtualLuaMan.
            Singleton<VirtualLuaMan>.Instance.UnmarshalExtendClass(this, os);

            return os;
        }
    }
}
