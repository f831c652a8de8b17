/*
 * Stores any TimelineEventParam as one of 28 concrete parameter classes, tagged 0 to 27. A record
 * is a presence byte, then an int32 tag, then the body from the matching class serializer. Write
 * picks the tag by exact runtime type, and Read picks the decoder by that tag alone, so the two
 * tables must list the same number for the same class. In the shown code the tags run in
 * alphabetical order of the class names. The stored numbers are what matter, though: renumbering
 * an existing case makes data written earlier decode as a different class. The interface members
 * adapt the static methods to object-typed callers.
 */
using System;
using System.IO;

namespace CALTAVIA.Generated
{
    public class Poli_TimelineEventParamSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returns null because the parameter bodies are described by the concrete serializers, not
        /// by this dispatcher.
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
        /// The cast throws InvalidCastException for an object that is not a TimelineEventParam,
        /// before any byte is written. A null passes and is written as one false byte.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Anim.Config.TimelineEventParam)o);
        }

        /// <summary>
        /// Returns null for a null record. Otherwise it returns the object built by the serializer
        /// the tag selects, typed as the base class, so callers must test or cast to reach the
        /// subclass fields.
        /// </summary>
        public static Anim.Config.TimelineEventParam Read(BinaryReader o)
        {
            // The flag written first by Write. False means no tag and no body follow for this
            // value.
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            Anim.Config.TimelineEventParam d = null;
            // Four bytes, read little-endian. For example, a UIParam record starts with 01 1B 00
            // 00 00, because 27 is 0x1B. A PlaySoundParam record starts with 01 13 00 00 00, for
            // tag 19.
            int type = o.ReadInt32();
            // Each case hands the same reader to the concrete serializer, which consumes exactly
            // the bytes its Write counterpart produced. The next record then starts where it
            // stops.
            switch (type)
            {
                case 0:
                    d = AttachParamSerializer.Read(o);
                    break;
                case 1:
                    d = ChangeModelParamSerializer.Read(o);
                    break;
                case 2:
                    d = ChangeMoveStatusParamSerializer.Read(o);
                    break;
                case 3:
                    d = ChangeStateParamSerializer.Read(o);
                    break;
                case 4:
                    d = CloseMovieParamSerializer.Read(o);
                    break;
                case 5:
                    d = CustomCameraParamSerializer.Read(o);
                    break;
                case 6:
                    d = CustomCharacterParamSerializer.Read(o);
                    break;
                case 7:
                    d = CustomExternalResourceParamSerializer.Read(o);
                    break;
                case 8:
                    d = CustomGadgetParamSerializer.Read(o);
                    break;
                case 9:
                    d = CustomGlobalControlParamSerializer.Read(o);
                    break;
                case 10:
                    d = CustomPlayControlParamSerializer.Read(o);
                    break;
                case 11:
                    d = CustomStageParamSerializer.Read(o);
                    break;
                case 12:
                    d = CustomUIParamSerializer.Read(o);
                    break;
                case 13:
                    d = GotoPlayParamSerializer.Read(o);
                    break;
                case 14:
                    d = MessageParamSerializer.Read(o);
                    break;
                case 15:
                    d = PauseMovieParamSerializer.Read(o);
                    break;
                case 16:
                    d = PlayActionParamSerializer.Read(o);
                    break;
                case 17:
                    d = PlayMovieParamSerializer.Read(o);
                    break;
                case 18:
                    d = PlayQueuedActionParamSerializer.Read(o);
                    break;
                case 19:
                    d = PlaySoundParamSerializer.Read(o);
                    break;
                case 20:
                    d = ResourceVisiblityParamSerializer.Read(o);
                    break;
                case 21:
                    d = ResumeMovieParamSerializer.Read(o);
                    break;
                case 22:
                    d = ScreenFadeParamSerializer.Read(o);
                    break;
                case 23:
                    d = SetMovieTimeParamSerializer.Read(o);
                    break;
                case 24:
                    d = SubtitleParamSerializer.Read(o);
                    break;
                case 25:
                    d = SwitchSceneParamSerializer.Read(o);
                    break;
                case 26:
                    d = TalkParamSerializer.Read(o);
                    break;
                case 27:
                    d = UIParamSerializer.Read(o);
                    break;
                // A tag of 28 or more, or any negative tag, throws with a message such as "type:
                // 28". The reader stays just past the tag, and the body is not consumed.
                default:
                    throw new System.NotImplementedException("type: " + type);
            }
            return d;

        }


        /// <summary>
        /// Writes one false byte for null. Otherwise it writes a true byte, then the tag, then the
        /// body, in the layout Read expects.
        /// </summary>
        public static void Write(BinaryWriter o, Anim.Config.TimelineEventParam d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            // The lookup compares exact runtime types, not "is" tests. The base TimelineEventParam
            // has no tag, so a plain base instance throws. A subclass of a listed class also
            // throws unless it is listed itself.
            Type type = d.GetType();
            // The chain is checked from the top, so a UIParam passes through all 28 comparisons
            // before it matches. Because the tests are exact equality, reordering branches would
            // not change the tag chosen.
            if (type == typeof(Anim.Config.AttachParam))
            {
                o.Write((int)0);
                AttachParamSerializer.Write (o, d as Anim.Config.AttachParam);
            }
            else if (type == typeof(Anim.Config.ChangeModelParam))
            {
                o.Write((int)1);
                ChangeModelParamSerializer.Write (o, d as Anim.Config.ChangeModelParam);
            }
            else if (type == typeof(Anim.Config.ChangeMoveStatusParam))
            {
                o.Write((int)2);
                ChangeMoveStatusParamSerializer.Write (o, d as Anim.Config.ChangeMoveStatusParam);
            }
            else if (type == typeof(Anim.Config.ChangeStateParam))
            {
                o.Write((int)3);
                ChangeStateParamSerializer.Write (o, d as Anim.Config.ChangeStateParam);
            }
            else if (type == typeof(Anim.Config.CloseMovieParam))
            {
                o.Write((int)4);
                CloseMovieParamSerializer.Write (o, d as Anim.Config.CloseMovieParam);
            }
            else if (type == typeof(Anim.Config.CustomCameraParam))
            {
                o.Write((int)5);
                CustomCameraParamSerializer.Write (o, d as Anim.Config.CustomCameraParam);
            }
            else if (type == typeof(Anim.Config.CustomCharacterParam))
            {
                o.Write((int)6);
                CustomCharacterParamSerializer.Write (o, d as Anim.Config.CustomCharacterParam);
            }
            else if (type == typeof(Anim.Config.CustomExternalResourceParam))
            {
                o.Write((int)7);
                CustomExternalResourceParamSerializer.Write (o, d as Anim.Config.CustomExternalResourceParam);
            }
            else if (type == typeof(Anim.Config.CustomGadgetParam))
            {
                o.Write((int)8);
                CustomGadgetParamSerializer.Write (o, d as Anim.Config.CustomGadgetParam);
            }
            else if (type == typeof(Anim.Config.CustomGlobalControlParam))
            {
                o.Write((int)9);
                CustomGlobalControlParamSerializer.Write (o, d as Anim.Config.CustomGlobalControlParam);
            }
            else if (type == typeof(Anim.Config.CustomPlayControlParam))
            {
                o.Write((int)10);
                CustomPlayControlParamSerializer.Write (o, d as Anim.Config.CustomPlayControlParam);
            }
            else if (type == typeof(Anim.Config.CustomStageParam))
            {
                o.Write((int)11);
                CustomStageParamSerializer.Write (o, d as Anim.Config.CustomStageParam);
            }
            else if (type == typeof(Anim.Config.CustomUIParam))
            {
                o.Write((int)12);
                CustomUIParamSerializer.Write (o, d as Anim.Config.CustomUIParam);
            }
            else if (type == typeof(Anim.Config.GotoPlayParam))
            {
                o.Write((int)13);
                GotoPlayParamSerializer.Write (o, d as Anim.Config.GotoPlayParam);
            }
            else if (type == typeof(Anim.Config.MessageParam))
            {
                o.Write((int)14);
                MessageParamSerializer.Write (o, d as Anim.Config.MessageParam);
            }
            else if (type == typeof(Anim.Config.PauseMovieParam))
            {
                o.Write((int)15);
                PauseMovieParamSerializer.Write (o, d as Anim.Config.PauseMovieParam);
            }
            else if (type == typeof(Anim.Config.PlayActionParam))
            {
                o.Write((int)16);
                PlayActionParamSerializer.Write (o, d as Anim.Config.PlayActionParam);
            }
            else if (type == typeof(Anim.Config.PlayMovieParam))
            {
                o.Write((int)17);
                PlayMovieParamSerializer.Write (o, d as Anim.Config.PlayMovieParam);
            }
            else if (type == typeof(Anim.Config.PlayQueuedActionParam))
            {
                o.Write((int)18);
                PlayQueuedActionParamSerializer.Write (o, d as Anim.Config.PlayQueuedActionParam);
            }
            else if (type == typeof(Anim.Config.PlaySoundParam))
            {
                o.Write((int)19);
                PlaySoundParamSerializer.Write (o, d as Anim.Config.PlaySoundParam);
            }
            else if (type == typeof(Anim.Config.ResourceVisiblityParam))
            {
                o.Write((int)20);
                ResourceVisiblityParamSerializer.Write (o, d as Anim.Config.ResourceVisiblityParam);
            }
            else if (type == typeof(Anim.Config.ResumeMovieParam))
            {
                o.Write((int)21);
                ResumeMovieParamSerializer.Write (o, d as Anim.Config.ResumeMovieParam);
            }
            else if (type == typeof(Anim.Config.ScreenFadeParam))
            {
                o.Write((int)22);
                ScreenFadeParamSerializer.Write (o, d as Anim.Config.ScreenFadeParam);
            }
            else if (type == typeof(Anim.Config.SetMovieTimeParam))
            {
                o.Write((int)23);
                SetMovieTimeParamSerializer.Write (o, d as Anim.Config.SetMovieTimeParam);
            }
            else if (type == typeof(Anim.Config.SubtitleParam))
            {
                o.Write((int)24);
                SubtitleParamSerializer.Write (o, d as Anim.Config.SubtitleParam);
            }
            else if (type == typeof(Anim.Config.SwitchSceneParam))
            {
                o.Write((int)25);
                SwitchSceneParamSerializer.Write (o, d as Anim.Config.SwitchSceneParam);
            }
            else if (type == typeof(Anim.Config.TalkParam))
            {
                o.Write((int)26);
                TalkParamSerializer.Write (o, d as Anim.Config.TalkParam);
            }
            else if (type == typeof(Anim.Config.UIParam))
            {
                o.Write((int)27);
                // The "as" cast cannot yield null here, because the branch was entered only when
                // the runtime type is exactly UIParam. The same holds for every branch above.
                UIParamSerializer.Write (o, d as Anim.Config.UIParam);
            }
             else
            {
                // The true presence byte is already in the stream when this throws, so a caller
                // that catches it has a partial record to discard.
                throw new System.NotImplementedException(type.Name);
            }

        }
    }
}
