/*
 * Writes and reads any TimelineEventMetadata as one of eleven concrete event classes, tagged 0 to
 * 10. A record is a presence byte, then an int32 tag chosen from the exact runtime class, then
 * that class's body written by its own serializer. The tag is the only thing Read uses to pick a
 * body decoder, so every number here must match between the switch and the if chain. If an
 * existing number changes, data written earlier decodes as a different event class. The static
 * methods serve nested fields, and the interface members wrap them for callers that hold only an
 * object.
 */
using System;
using System.IO;

namespace CALTAVIA.Generated
{
    public class Poli_TimelineEventMetadataSerializer : IConfigSerializer
    {
        /// <summary>
        /// Null because this serializer has no field list of its own; the concrete event
        /// serializers handle the bodies.
        /// </summary>
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        /// <summary>
        /// The cast rejects an object of another class with InvalidCastException before any byte is
        /// written. Null passes and becomes a single false byte.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Anim.Config.TimelineEventMetadata)o);
        }

        public static Anim.Config.TimelineEventMetadata Read(BinaryReader o)
        {
            // A false flag means the value was null. In that case nothing else is read for this
            // record.
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            Anim.Config.TimelineEventMetadata d = null;
            // The tag is read as a four-byte int32. For example, a TimelineNPCEvent record starts
            // with 01 07 00 00 00, and its body follows.
            int type = o.ReadInt32();
            switch (type)
            {
                case 0:
                    d = TimelineCameraEventSerializer.Read(o);
                    break;
                case 1:
                    d = TimelineExternalResourceEventSerializer.Read(o);
                    break;
                case 2:
                    d = TimelineGadgetEventSerializer.Read(o);
                    break;
                case 3:
                    d = TimelineGlobalControlEventSerializer.Read(o);
                    break;
                case 4:
                    d = TimelineHeroEventSerializer.Read(o);
                    break;
                case 5:
                    d = TimelineMonsterEventSerializer.Read(o);
                    break;
                case 6:
                    d = TimelineMovieEventSerializer.Read(o);
                    break;
                case 7:
                    d = TimelineNPCEventSerializer.Read(o);
                    break;
                case 8:
                    d = TimelinePlayControlEventSerializer.Read(o);
                    break;
                case 9:
                    d = TimelineStageEventSerializer.Read(o);
                    break;
                case 10:
                    d = TimelineUIEventSerializer.Read(o);
                    break;
                // Tags below 0 or above 10 end decoding here. The stream is left just after the
                // tag, with the body unread.
                default:
                    throw new System.NotImplementedException("type: " + type);
            }
            return d;

        }


        public static void Write(BinaryWriter o, Anim.Config.TimelineEventMetadata d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            // The comparison is exact type equality. TimelineEventMetadata itself has no tag in
            // this table, so a plain base instance, or a subclass not listed, reaches the final
            // throw.
            Type type = d.GetType();
            if (type == typeof(Anim.Config.TimelineCameraEvent))
            {
                o.Write((int)0);
                TimelineCameraEventSerializer.Write (o, d as Anim.Config.TimelineCameraEvent);
            }
            else if (type == typeof(Anim.Config.TimelineExternalResourceEvent))
            {
                o.Write((int)1);
                TimelineExternalResourceEventSerializer.Write (o, d as Anim.Config.TimelineExternalResourceEvent);
            }
            else if (type == typeof(Anim.Config.TimelineGadgetEvent))
            {
                o.Write((int)2);
                TimelineGadgetEventSerializer.Write (o, d as Anim.Config.TimelineGadgetEvent);
            }
            else if (type == typeof(Anim.Config.TimelineGlobalControlEvent))
            {
                o.Write((int)3);
                TimelineGlobalControlEventSerializer.Write (o, d as Anim.Config.TimelineGlobalControlEvent);
            }
            else if (type == typeof(Anim.Config.TimelineHeroEvent))
            {
                o.Write((int)4);
                TimelineHeroEventSerializer.Write (o, d as Anim.Config.TimelineHeroEvent);
            }
            else if (type == typeof(Anim.Config.TimelineMonsterEvent))
            {
                o.Write((int)5);
                TimelineMonsterEventSerializer.Write (o, d as Anim.Config.TimelineMonsterEvent);
            }
            else if (type == typeof(Anim.Config.TimelineMovieEvent))
            {
                o.Write((int)6);
                TimelineMovieEventSerializer.Write (o, d as Anim.Config.TimelineMovieEvent);
            }
            else if (type == typeof(Anim.Config.TimelineNPCEvent))
            {
                o.Write((int)7);
                TimelineNPCEventSerializer.Write (o, d as Anim.Config.TimelineNPCEvent);
            }
            else if (type == typeof(Anim.Config.TimelinePlayControlEvent))
            {
                o.Write((int)8);
                TimelinePlayControlEventSerializer.Write (o, d as Anim.Config.TimelinePlayControlEvent);
            }
            else if (type == typeof(Anim.Config.TimelineStageEvent))
            {
                o.Write((int)9);
                TimelineStageEventSerializer.Write (o, d as Anim.Config.TimelineStageEvent);
            }
            else if (type == typeof(Anim.Config.TimelineUIEvent))
            {
                o.Write((int)10);
                TimelineUIEventSerializer.Write (o, d as Anim.Config.TimelineUIEvent);
            }
             else
            {
                // This throw comes after the true presence byte has been written, so the stream
                // holds a partial record.
                throw new System.NotImplementedException(type.Name);
            }

        }
    }
}
