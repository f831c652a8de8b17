/*
 * Declares a logging hook, a marshal contract that writes into and reads from an OctetsStream and
 * returns an OctetsStream, and the codes for protocol field types.
 */
using System;
using LANRAREL.IO;

namespace LANRAREL.Common
{
    public interface ILoggerSpi
    {
        void Log(string msg, long param1, long param2);
        void Error(string msg, params object[] args);
    }

    public interface Marshal
    {
        OctetsStream marshal(OctetsStream os);
        OctetsStream unmarshal(OctetsStream os);
    }

    public enum ProtocolFieldType
    {
        None = 0,
        Bool = 1,
        Byte = 2,
        Short = 3,
        Int = 4,
        Long = 5,
        String = 6,
        Octets = 7,
        Data = 8,
        Protocol = 9,
        Marshal = 10,
        Map = 11,
        List = 12,
    }
}
