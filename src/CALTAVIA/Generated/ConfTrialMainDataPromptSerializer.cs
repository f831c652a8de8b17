/// <summary>
/// Config serializer 'ConfTrialMainDataPrompt'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTrialMainDataPromptSerializer : IConfigSerializer
    {
        /// <summary>
        /// Get the fields information of the configuration.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfTrialMainDataPrompt)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTrialMainDataPrompt object.
        /// </summary>
        public static ConfTrialMainDataPrompt Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTrialMainDataPrompt d =new ConfTrialMainDataPrompt();
            d.id = o.ReadInt32();
            // The condition type is read as an Int32 and cast to the enum without validation.
            d.prompt_condition_type = (TrialPromptConditionType)o.ReadInt32();
            d.trial_id = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTrialMainDataPrompt object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTrialMainDataPrompt d)
        {
            // A null prompt writes one false byte; otherwise id, condition type as int, and
            // trial_id follow in Read's order.
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.id);
            o.Write((int)d.prompt_condition_type);
            o.Write(d.trial_id);
        }
    }
}
