 /*
  * Refers to a stage object either by unit type and id or, through isSelf, to the owner itself.
  * Equality and hashing use only type and id. Self and Invalid are shared static instances whose
  * fields are public and mutable, so calling Clear or Assign on them changes them for every user.
  */
 using System;
using CALTAVIA;
using Unique;
using Unique.StageUnits;
using UnityEngine;

namespace Metadata
{
	[Serializable]
	public class ObjectData
	{
		public static readonly ObjectData Self = new ObjectData{ isSelf = true };

		public static readonly ObjectData Invalid = new ObjectData{ isSelf = false, type = UnitType.UnitTypeNone };

		public bool isSelf = false;
        public UnitType type;

        public int id;  

		/// <summary>
		/// Proxy, hero and leader-hero units are matched without an id; every other type needs one.
		/// </summary>
		public static bool HasId(UnitType type)
		{ 
			switch (type)
			{
				case UnitType.UnitTypeStageProxy:
				case UnitType.UnitTypeHero:
				case UnitType.UnitTypeLeaderHero:
					return false;		// ID 无意义
			}

			return true;
		}	 

        /// <summary>
        /// Resets id to -1, not to the field's default of 0.
        /// </summary>
        public void Clear()
        {
            isSelf = false;
            type = UnitType.UnitTypeNone;
            id = -1;
        }

        public bool IsInvaild()
        {
            return type == UnitType.UnitTypeNone;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else
            {
                ObjectData o = obj as ObjectData;
                if (o == null)
                {
                    return false;
                }
                else
                {
                    // isSelf is ignored, so Self equals any non-self ObjectData with the same type
                    // and id.
                    return type == o.type && id == o.id;
                }
            }
        }

        public bool Equals(ObjectData p)
        {
            if (p == null)
            {
                return false;
            }
            else
            {
                return type == p.type && id == p.id;
            }
        }

        public override int GetHashCode()
        {
            // Built from the same two fields Equals compares, so equal objects hash alike.
            return type.GetHashCode() ^ id.GetHashCode();
        }

		public override string ToString()
		{
            if (isSelf)
                return "自己";

            // The type name is passed to the TrimLeft extension with "UnitType" as the prefix and
            // is followed directly by the id.
            return string.Format("{0}{1}", type.ToString().TrimLeft("UnitType"), id);
		}

        /// <summary>
        /// Copies only type and id; isSelf keeps its current value.
        /// </summary>
        public void Assign(ObjectData other)
        {
            if (this == null || other == null)
                return;

            this.type = other.type;
            this.id = other.id;
        }
	}
}
