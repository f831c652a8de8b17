/*
 * Wraps a character as an animation NPC. When AI is toggled, the talking NPC's casual actions are
 * toggled with it.
 */
using UnityEngine;
using Client.Character;

namespace CALTAVIA.Game
{
	public class FFAnimNPC : FFAnimCharacter, Anim.IAnimNPC
	{
		private readonly TalkingNPC npc;

		public TalkingNPC NPC { get { return npc; } }

		public FFAnimNPC(Client.Character.Character character) : base(character)
		{
			npc = character as TalkingNPC;
		}

		public override void SetAIEnabled(bool enabled)
		{
			base.SetAIEnabled(enabled);

			npc.SetCasualActionEnabled(enabled);
		}
	}
}
