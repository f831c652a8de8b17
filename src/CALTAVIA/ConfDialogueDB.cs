/*
 * Maps a dialogue database id to candidate dialogues, each guarded by a trigger condition id.
 * GetDialogueId scans from the end and returns the first candidate whose condition IsComplete.
 * Candidates whose condition lookup gives null are pooled, and one of them is picked at random if
 * no condition matched; otherwise it returns -1.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("dialoguedb")]
	public class ConfDialogueDB
	{
		[ID]
		public int			         id;
		public DialogueContent[]     dialogues;

        public int GetDialogueId()
        {
            if (dialogues == null || dialogues.Length == 0) return -1;

            using (var ret = TempList<DialogueContent>.Alloc())
            {
                // Later entries win: if the last entry's condition is met, it returns at once,
                // even when earlier unconditioned entries exist.
                for (int i = dialogues.Length - 1; i >= 0; --i)
                {
                    DialogueContent content = dialogues[i];
                    if (content == null) continue;

                    ConfTriggerCondition condition = Config.Get<ConfTriggerCondition>(content.condition_id, false);
                    if (condition == null)
                    {
                        ret.Add(content);
                        continue;
                    }

                    if (condition.IsComplete())
                        return content.dialogue_id;
                }

                if(ret.Count > 0)
                    return Rand.RandomSelect(ret).dialogue_id;
            }
            return -1;
        }
	}
	
    [Serializable, XmlType("dialogue_content")]
	public class DialogueContent
	{
		[RefID(dict = typeof(ConfDialogue))]
		public int dialogue_id;
		[RefID(dict = typeof(ConfTriggerCondition))]
		public int condition_id;
	}	
}
