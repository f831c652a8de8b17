/*
 * Describes a record with an id, a list of battle monsters, an award object, two bonus lists and a
 * role record, serialised field by field through an OctetsStream. The three list fields share one
 * encoding: a compact count and then each element. A null list is written as zero, so it reads
 * back empty. The nested award and role record go through the stream's generic marshal and
 * unmarshal, and the reader stores whatever object unmarshal returns. AppendTo renders all six
 * fields, printing null lists as null and each element through AppendEx.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GDungeon : MarshalData
    {
        public int dungeonid = 0;
        /// <summary>
        /// Starts empty. A read replaces it with a new list sized from the stored count.
        /// </summary>
        public List<GBattleMonster> monsters = new List<GBattleMonster>();
        /// <summary>
        /// Starts as a fresh instance, which UnmarshalField hands to unmarshal as the object to
        /// read into.
        /// </summary>
        public GDungeonAward award = new GDungeonAward();
        public List<GBonus> win_bonuses = new List<GBonus>();
        public List<GBonus> lose_bonuses = new List<GBonus>();
        public GRoleInfo recommend_friend = new GRoleInfo();
        public GDungeon()
        {
        }
        public override int GetDataType()
        {
            return 42;
        }
        /// <summary>
        /// Handles six field names. Any other name returns false without writing.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "dungeonid")
            {
                __os__.marshal(dungeonid);
                return true;
            }
            else if (fieldName == "monsters")
            {
                // Writes the count, then each GBattleMonster through marshal. A null list becomes
                // count 0, so monsters = null round-trips as an empty list.
                if (null != monsters)
                {
                    __os__.compact_uint32((uint)monsters.Count);
                    for (int __i__ = 0; __i__ < monsters.Count; ++ __i__)
                    {
                        __os__.marshal(monsters[__i__]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if (fieldName == "award")
            {
                __os__.marshal(award);
                return true;
            }
            else if (fieldName == "win_bonuses")
            {
                // Same layout as monsters. win_bonuses and lose_bonuses are separate lists, each
                // written only under its own name.
                if (null != win_bonuses)
                {
                    __os__.compact_uint32((uint)win_bonuses.Count);
                    for (int __i__ = 0; __i__ < win_bonuses.Count; ++ __i__)
                    {
                        __os__.marshal(win_bonuses[__i__]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if (fieldName == "lose_bonuses")
            {
                if (null != lose_bonuses)
                {
                    __os__.compact_uint32((uint)lose_bonuses.Count);
                    for (int __i__ = 0; __i__ < lose_bonuses.Count; ++ __i__)
                    {
                        __os__.marshal(lose_bonuses[__i__]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if (fieldName == "recommend_friend")
            {
                __os__.marshal(recommend_friend);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Each branch reads what the matching MarshalField branch wrote. Names are compared
        /// exactly, so renaming a field means changing the string in both methods.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "dungeonid")
            {
                dungeonid = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "monsters")
            {
                // Reads the count, then creates one new GBattleMonster per element before
                // unmarshalling into it, so no instance is shared between entries.
                uint __len__ = __os__.uncompact_uint32();
                monsters = new List<GBattleMonster>((int)__len__);
                for(int __i__ = 0; __i__ < __len__; ++ __i__)
                {
                    GBattleMonster __v__ = new GBattleMonster();
                    // The returned object, cast to GBattleMonster, is what gets added to the list,
                    // not necessarily the instance passed in.
                    __v__ = (GBattleMonster)__os__.unmarshal(__v__);
                    monsters.Add(__v__);
                }
                return true;
            }
            else if (fieldName == "award")
            {
                // Passes the current award in and casts the result back, replacing the field with
                // whatever unmarshal returns.
                award = (GDungeonAward)__os__.unmarshal(award);
                return true;
            }
            else if (fieldName == "win_bonuses")
            {
                uint __len__ = __os__.uncompact_uint32();
                win_bonuses = new List<GBonus>((int)__len__);
                for(int __i__ = 0; __i__ < __len__; ++ __i__)
                {
                    GBonus __v__ = new GBonus();
                    __v__ = (GBonus)__os__.unmarshal(__v__);
                    win_bonuses.Add(__v__);
                }
                return true;
            }
            else if (fieldName == "lose_bonuses")
            {
                // Mirrors the win_bonuses read, creating a fresh GBonus for each element.
                uint __len__ = __os__.uncompact_uint32();
                lose_bonuses = new List<GBonus>((int)__len__);
                for(int __i__ = 0; __i__ < __len__; ++ __i__)
                {
                    GBonus __v__ = new GBonus();
                    __v__ = (GBonus)__os__.unmarshal(__v__);
                    lose_bonuses.Add(__v__);
                }
                return true;
            }
            else if (fieldName == "recommend_friend")
            {
                recommend_friend = (GRoleInfo)__os__.unmarshal(recommend_friend);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Example: dungeonid 5 with an empty monsters list begins
        /// {GDungeon:{dungeonid:5,monsters:[],award:..., and the output ends with }}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {

            sb.Append("{GDungeon:{");
            sb.Append("dungeonid:").Append(dungeonid);
            sb.Append(",monsters:");
            if (null != monsters)
            {
                sb.Append('[');
                for (int i = 0; i < monsters.Count; ++ i)
                {
                    // A separator goes only between elements, so a single monster prints with no
                    // comma.
                    if (i != 0)
                            sb.Append(',');
                    sb.AppendEx(monsters[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",award:").AppendEx(award);
            sb.Append(",win_bonuses:");
            if (null != win_bonuses)
            {
                sb.Append('[');
                for (int i = 0; i < win_bonuses.Count; ++ i)
                {
                    if (i != 0)
                            sb.Append(',');
                    sb.AppendEx(win_bonuses[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",lose_bonuses:");
            if (null != lose_bonuses)
            {
                sb.Append('[');
                for (int i = 0; i < lose_bonuses.Count; ++ i)
                {
                    if (i != 0)
                            sb.Append(',');
                    sb.AppendEx(lose_bonuses[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            // The nested role record is printed through AppendEx after the three lists.
            sb.Append(",recommend_friend:").AppendEx(recommend_friend);
            sb.Append("}}");
            return sb;
        }
    }
}
