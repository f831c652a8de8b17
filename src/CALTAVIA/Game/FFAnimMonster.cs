/*
 * Treats an animated character as a monster: it caches the stage unit as a Monster, and once
 * DoSuicide runs it keeps AI off and kills the monster at once.
 */
using Anim;
using Client.Character;
using Client.StageUnits;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class FFAnimMonster : FFAnimCharacter, IAnimMonster
    {
        private bool killed;

        private Monster monster;

        public Monster Monster
        {
            get
            {
                return this.monster;
            }
        }

        public FFAnimMonster(Client.Character.Character character) : base(character)
        {
            // The as cast gives null when the stage unit is not a Monster, so DoSuicide checks for
            // null.
            this.monster = (base.stageUnit as Monster);
        }

        public override void SetAIEnabled(bool enabled)
        {
            // After DoSuicide, every call passes false, so AI cannot be turned back on.
            base.SetAIEnabled(!this.killed && enabled);
        }

        public void DoSuicide()
        {
            this.killed = true;
            this.character.HasGravity = false;
            if (this.monster != null)
            {
                this.monster.KillImmediately();
            }
        }
    }
}
