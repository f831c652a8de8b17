/*
 * One row of damage statistics for display: a name, two 64-bit amounts, and flags for dead,
 * offline, self and ratio display.
 */
using System;
using UnityEngine;

using Client;
using Client.Character;
using Client.StageUnits;
using Metadata;

namespace CALTAVIA.Game
{
    public struct DamageStatisticForUI
    {
        public String name;
        public Int64 total;
        public Int64 damage;
        public bool isDead;
        public bool isOffline;
        public bool isSelf;
        public bool isShowRatio;
    }

}
