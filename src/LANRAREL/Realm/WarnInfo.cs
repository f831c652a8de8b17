/*
 * Warning sent by the server as protocol type 3, holding a code and a text message. Each field is
 * written or read by name, and both hooks must handle the same names.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
/// <summary>
///本文件为自动生成
/// 服务器发送的警告信息
/// 客户端可根据此协议收否退出游戏
/// </summary>
public class WarnInfo : Protocol
{
    public const int PROTOCOL_TYPE = 3;

    public int retcode = 0; // 警告码
    public string msg = ""; // 错误信息

    public WarnInfo() : base(3, 1024)
    { }

    /// <summary>
    /// A name other than "retcode" or "msg" leaves the stream untouched and returns false.
    /// </summary>
    protected override bool MarshalField(string fieldName, OctetsStream __os__)
    {
        if (fieldName == "retcode") // int
        {
            __os__.marshal(retcode);
            return true;
        }

        if (fieldName == "msg") // string
        {
            __os__.marshal(msg);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Assigns only the named field, so the other keeps its previous value (defaults 0 and "").
    /// </summary>
    protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
    {
        if (fieldName == "retcode") // int
        {
            retcode = __os__.unmarshal_int();
            return true;
        }

        if (fieldName == "msg") // string
        {
            msg = __os__.unmarshal_String();
            return true;
        }

        return false;
    }

    public override StringBuilder AppendTo(StringBuilder sb)
    {
        // Produces text such as {WarnInfo:{type:3,serial:5,retcode:1,msg:...}}.
        sb.Append("{WarnInfo:{");
        sb.Append("type:").Append(GetProtocolType());
        sb.Append(",serial:").Append(GetSerial());
        sb.Append(",retcode:").Append(retcode);
        sb.Append(",msg:").AppendEx(msg);
        sb.Append("}}");
        return sb;
    }
}

}
