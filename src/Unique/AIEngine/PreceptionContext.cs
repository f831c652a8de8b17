/*
 * Holds the perception results for one AI context: target slots for nearest, last attacker, and
 * highest and lowest HP (relative and absolute), plus a received-damage count. Each slot is one
 * ObjectData created with the context and never replaced. Update methods call Assign on it and
 * Clear methods call Clear on it, so a reference handed out stays the same object. GetTarget maps
 * a filter strategy to one of these slots, so whatever fills the slots must run before targets are
 * read.
 */
using UnityEngine;
using Unique.Expression;

namespace Unique.AIEngine
{
    public class PreceptionContext
    {
        /// <summary>
        /// Returns the slot object itself, so the caller later sees any Assign or Clear made on it.
        /// An enum value without a case yields null. The six listed cases never do, because their
        /// fields are set once at construction and not reassigned here.
        /// </summary>
        public Metadata.ObjectData GetTarget(Metadata.TargetFilterStrategy targetFilterStrategy)
        {
            switch (targetFilterStrategy)
            {
                case Metadata.TargetFilterStrategy.Nearest:
                    {
                        return this._nearestTarget;
                    }
                case Metadata.TargetFilterStrategy.LowestHP_Relatvie:
                    {
                        return this.LowesetHPTarget_Relative;
                    }
                case Metadata.TargetFilterStrategy.HighestHP_Relative:
                    {
                        return this.HighestHPTarget_Relative;
                    }
                case Metadata.TargetFilterStrategy.LowestHP_Absolute:
                    {
                        return this.LowesetHPTarget_Absolute;
                    }
                case Metadata.TargetFilterStrategy.HighestHP_Absolute:
                    {
                        return this.HighestHPTarget_Absolute;
                    }
                case Metadata.TargetFilterStrategy.LastAttacker:
                    {
                        return this._lastAttacker;
                    }
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// The references are readonly, but their contents can still change; this class only ever
        /// calls Clear on these four HP slots.
        /// </summary>
        public readonly Metadata.ObjectData HighestHPTarget_Relative = new Metadata.ObjectData();
        public readonly Metadata.ObjectData HighestHPTarget_Absolute = new Metadata.ObjectData();

        private Metadata.ObjectData _lastAttacker = new Metadata.ObjectData();

        public readonly Metadata.ObjectData LowesetHPTarget_Relative = new Metadata.ObjectData();
        public readonly Metadata.ObjectData LowesetHPTarget_Absolute = new Metadata.ObjectData();

        private Metadata.ObjectData _nearestTarget = new Metadata.ObjectData();

        private int _receiveDamageCount = 0;

        public void ClearHighestHPTarget()
        {
            HighestHPTarget_Relative.Clear();
            HighestHPTarget_Absolute.Clear();
        }

        /// <summary>
        /// A null unit clears the slot instead of storing null. Assign is skipped when unit
        /// compares equal to the held object, which covers passing the LastAttacker instance back
        /// in.
        /// </summary>
        public void UpdateLastAttacker(Metadata.ObjectData unit)
        {
            if (unit == null)
            {
                this.ClearLastAttacker();
            }
            else
            {
                if (this._lastAttacker != unit)
                {
                    this._lastAttacker.Assign(unit);
                }
            }
        }

        public void ClearLastAttacker()
        {
            this._lastAttacker.Clear();
        }

        public Metadata.ObjectData LastAttacker
        {
            get { return this._lastAttacker; }
        }

        public void ClearLowestHPTarget()
        {
            LowesetHPTarget_Relative.Clear();
            LowesetHPTarget_Absolute.Clear();
        }

        /// <summary>
        /// Same rule as UpdateLastAttacker: null clears the slot, and otherwise the held instance
        /// is updated in place and never swapped.
        /// </summary>
        public void UpdateNearestTarget(Metadata.ObjectData unit)
        {
            if (unit == null)
            {
                this.ClearNearestTarget();
            }
            else
            {
                if (this._nearestTarget != unit)
                {
                    this._nearestTarget.Assign(unit);
                }
            }
        }

        public void ClearNearestTarget()
        {
            this._nearestTarget.Clear();
        }

        public Metadata.ObjectData NearestTarget
        {
            get { return this._nearestTarget; }
        }

        /// <summary>
        /// Overwrites rather than adds: Update(3) followed by Update(2) leaves 2.
        /// </summary>
        public void UpdateReceiveDamageCount(int receiveDamageCount)
        {
            this._receiveDamageCount = receiveDamageCount;
        }

        public void ClearReceiveDamageCount()
        {
            this._receiveDamageCount = 0;
        }

        public int ReceiveDamageCount
        {
            get { return this._receiveDamageCount; }
        }

    }
}
