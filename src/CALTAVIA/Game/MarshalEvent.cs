/*
 * Turns extension fields read from an OctetsStream into queued events and later feeds them to the
 * script. UnmarshalExtendClass decodes scalar fields at once and, for composite fields, skips over
 * their bytes and keeps a copy together with a new stream over it; every result is wrapped by
 * MarshalEvent<T>.New and put on a static queue under a lock. UpdateExtendedProtocols drains the
 * queue under the same lock, calls FF.NetworkMan.UnmarshalExtendClass through LuaMan for each
 * event, logs received LuaProtocol messages the script accepted, and disposes every event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;
using LuaInterface;
using Debugger = UnityEngine.Debug;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Base of a queued unmarshal event: the owning data object, the field name (null for a whole
    /// object) and the stream the script may read further; subclasses implement Push and Dispose.
    /// </summary>
    public abstract class MarshalEvent : ICustomLuaData, IDisposable
    {
        public static object Empty = new object();
        public MarshalData data;
        public string fieldname;
        public OctetsStream os;
        public int tryCount;

        private static bool bugReported = false;

        public abstract void Dispose();

        /// <summary>
        /// Field description used to skip one whole marshal value in the stream.
        /// </summary>
        private static ProtocolComplexType marshalType = new ProtocolComplexType() {type = (int) ProtocolFieldType.Marshal};

        public abstract void Push(IntPtr L);

        /// <summary>
        /// Reads one field of the type given by protocolVar and queues it; returns false for types
        /// it does not handle, leaving the stream unread. Int, Byte and Short are widened to
        /// double, Long stays long and Bool stays bool.
        /// </summary>
        public static bool UnmarshalExtendClass(MarshalData data, string fieldname, OctetsStream os, ProtocolVar protocolVar)
        {
            switch ((ProtocolFieldType)protocolVar.field.type)
            {
                case ProtocolFieldType.Int:
                    {
                        double n = os.unmarshal_int();
                        AddUnmarshalAction(data, fieldname, n);
                        return true;
                    }
                case ProtocolFieldType.Bool:
                    {
                        var n = os.unmarshal_bool();
                        AddUnmarshalAction(data, fieldname, n);
                        return true;
                    }
                case ProtocolFieldType.Byte:
                    {
                        double n = os.unmarshal_byte();
                        AddUnmarshalAction(data, fieldname, n);
                        return true;
                    }
                case ProtocolFieldType.Short:
                    {
                        double n = os.unmarshal_short();
                        AddUnmarshalAction(data, fieldname, n);
                        return true;
                    }
                case ProtocolFieldType.Long:
                    {
                        var n = os.unmarshal_long();
                        AddUnmarshalAction(data, fieldname, n);
                        return true;
                    }
                case ProtocolFieldType.String:
                    {
                        var s = os.unmarshal_String();
                        // Passed as object, so the event type is MarshalEvent<object>.
                        AddUnmarshalAction<object>(data, fieldname, s);
                        return true;
                    }
                case ProtocolFieldType.Octets:
                case ProtocolFieldType.Data:
                case ProtocolFieldType.Protocol:
                case ProtocolFieldType.Marshal:
                case ProtocolFieldType.Map:
                case ProtocolFieldType.List:
                    {
                        // Composite values are not decoded here: the reader is moved past the
                        // field and the bytes between the old and new positions are queued, e.g. a
                        // field from position 10 to 26 yields 16 bytes.
                        var pos = os.position();
                        MarshalData.UnmarshalSkippedType(protocolVar.field,  os);
                        AddUnmarshalAction(data, fieldname, os, pos);
                        return true;
                    }
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Queues a whole object: a LuaProtocol gets the stream's bytes together with the original
        /// stream; anything else is skipped as one marshal value and queued as a copied slice.
        /// </summary>
        public static bool UnmarshalExtendClass(MarshalData data, OctetsStream os)
        {
            var pos = os.position();
            var proto = ProtocolAndDataManager.Instance.GetConfProtocolOrData(data.GetDataType());

            if (data is LuaProtocol)
            {
                var buffer = os.getBytes();
                AddUnmarshalAction(data, null, new LuaStringBuffer(buffer), os);
            }
            else
            {
                MarshalData.UnmarshalSkippedType(marshalType, os);
                AddUnmarshalAction(data, null, os, pos);
            }

            return true;
        }

        public static void AddUnmarshalAction<T>(MarshalData data, string fieldname, T value)
        {
            EnqueueAction(MarshalEvent<T>.New(data, fieldname, value, null));
        }

        public static void AddUnmarshalAction(MarshalData data, string fieldname, LuaStringBuffer buffer, OctetsStream os)
        {
            EnqueueAction(MarshalEvent<LuaStringBuffer>.New(data, fieldname, buffer, os));
        }

        /// <summary>
        /// Copies the bytes from oldPos up to the current position and wraps the copy in a new
        /// stream, so the event does not depend on later reads of the source stream.
        /// </summary>
        public static void AddUnmarshalAction(MarshalData data, string fieldname, OctetsStream os, int oldPos)
        {
            var buffer = os.getBytes(oldPos, os.position() - oldPos);
            var value = new LuaStringBuffer(buffer);
            var os2 = new OctetsStream();
            os2.swap(Octets.wrap(buffer));
            EnqueueAction(MarshalEvent<LuaStringBuffer>.New(data, fieldname, value, os2));
        }

        private static void EnqueueAction(MarshalEvent e)
        {
            lock (mutex)
            {
                marshalActions.Enqueue(e);
            }
        }

        static Queue<MarshalEvent> marshalActions = new Queue<MarshalEvent>();
        private static readonly object mutex = new object();

        /// <summary>
        /// Holds the lock for the whole drain, so enqueuing waits until every pending event has
        /// gone to Lua. The script receives the data, field name, event, whether it is a
        /// byte-buffer event, whether the data is a Protocol, and the stream.
        /// </summary>
        public static void UpdateExtendedProtocols()
        {
            lock(mutex)
            {
                while (marshalActions.Count > 0)
                {
                    var e = marshalActions.Dequeue();
                    // call lua method: data, eventName, eventContent

                    if (Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.NetworkMan", "UnmarshalExtendClass",
                        e.data, e.fieldname, e, e is MarshalEvent<LuaStringBuffer>, e.data is Protocol, e.os))
                    {
                        // Received LuaProtocols are logged only when the script returned true; the
                        // amount of detail depends on verbose settings and per-protocol rules.
                        if (e.data is LuaProtocol)
                        {
                            // log
                            LuaProtocol lp = (e.data as LuaProtocol);
                            if (!LogMan.ShowAllNetLog && GameLinkerDebugger.Instance.IsProtocolLogOnlyUnderVerbose(lp.GetProtocolType()))
                                LogMan.NetVerbose("Recving ", lp);
                            else if (LogMan.EnableVerbose || GameLinkerDebugger.Instance.IsProtocolLogAlwaysDetail(lp.GetProtocolType()))
                                LogMan.Net("Recving ", lp);
                            else
                                LogMan.Net("Recving [{1}]{0} serial {2}", lp.Name, lp.size, lp.GetSerial());
                        }
                    }
                    // Every event is disposed, whether the script accepted it or not.
                    e.Dispose();
                }
            }
        }
    }
}
