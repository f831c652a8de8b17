/*
 * Describes a spawn point as a weighted list of monster entries, and makes copies whose entry
 * array and entries are all new objects.
 */
using System;
using UnityEngine;

namespace Metadata
{
    [Serializable]
    public class MonsterBirthPointTemplate: DisplayInfoTemplate
    {
        [Serializable]
        public class MonsterWeight
        {
            [CALTAVIA.RefID(dict = typeof(NPCTemplate))]
            public int monster_id;
            public int monster_weight;
            public int max_count;

            /// <summary>
            /// MemberwiseClone makes a shallow copy, but every field here is an int, so the copy
            /// shares nothing with the source.
            /// </summary>
            public MonsterWeight Clone()
            {
                return MemberwiseClone() as MonsterWeight;
            }
        }

        public MonsterWeight[] monsters;

        public MonsterBirthPointTemplate Clone()
        {
            MonsterBirthPointTemplate template = new MonsterBirthPointTemplate();
            // The monsters array and each of its elements must be non-null. For example, a
            // three-entry array becomes a new three-entry array of three new entries, so editing
            // the copy leaves this template unchanged.
            template.monsters = new MonsterWeight[this.monsters.Length];
            for (int i = 0; i < this.monsters.Length; i++)template.monsters[i] = this.monsters[i].Clone();
            return template;
        }
    }
}
