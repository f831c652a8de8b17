/*
 * Describes a group spawn as pairs of a MonsterBirthPointTemplate id and a count, with no logic of
 * its own.
 */
using System;
using UnityEngine;

namespace Metadata
{
    [Serializable]
    public class MonsterGroupBirthPointTemplate : DisplayInfoTemplate
    {
        [Serializable]
        public class MonsterCount
        {
            [CALTAVIA.RefID(dict = typeof(MonsterBirthPointTemplate))]
            public int birth_point_id;
            public int count;
        }
        public MonsterCount[] monsters;
    }
}
