/*
 * Holds a list of ints and a list of GTask objects, and moves either one to or from an
 * OctetsStream by its field name, one name per call. MarshalField and UnmarshalField return true
 * only for the two names they recognise. The caller therefore decides which fields go through the
 * stream and in what order. Each list travels as a compact count followed by its elements, and is
 * read back into a newly built list. AppendTo writes the same two fields as text, in braces, with
 * bracketed lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTaskInfo : MarshalData
    {
        /// <summary>
        /// Starts out empty. Marshalling also accepts null here, but unmarshalling always replaces
        /// this with a new list.
        /// </summary>
        public List<int> finish_task_list = new List<int>();
        public List<GTask> tasks = new List<GTask>();
        public GTaskInfo()
        {
        }

        public override int GetDataType()
        {
            return 16;
        }

        /// <summary>
        /// The names are compared with ordinary string equality, which is case-sensitive. Any other
        /// name, including one that differs only in letter case, writes nothing and returns false.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "finish_task_list")
            {
                // A null list is written exactly like an empty one, as a count of 0, so after a
                // round trip null comes back as an empty list. For [3, 7] the stream receives the
                // count 2, then 3, then 7.
                if( finish_task_list != null)
                {
                    __os__.compact_uint32( (uint)finish_task_list.Count);
                    for( int i__=0; i__<finish_task_list.Count; i__++)
                    {
                        __os__.marshal( finish_task_list[i__]);
                    }
                }
                else
                {
                    __os__.compact_uint32((uint)0);
                }
                return true;
            }
            if (fieldName == "tasks")
            {
                if( tasks != null)
                {
                    __os__.compact_uint32( (uint)tasks.Count);
                    for( int i__=0; i__<tasks.Count; i__++)
                    {
                        __os__.marshal( tasks[i__]);
                    }
                }
                else
                {
                    __os__.compact_uint32((uint)0);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Must read exactly what MarshalField wrote for the same name: a compact count, then that
        /// many values of the same kind. The two methods have to change together.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "finish_task_list")
            {
                uint ___finish_task_list__sz__ = __os__.uncompact_uint32();
                // The previous list is discarded even when the count is 0, so it never stays null
                // after this branch.
                finish_task_list = new List<int>();
                for(uint ___i__=0; ___i__<___finish_task_list__sz__; ___i__++)
                {
                    int ___finish_task_list__x__ = 0;
                    ___finish_task_list__x__ = __os__.unmarshal_int();
                    finish_task_list.Add( ___finish_task_list__x__);
                }
                return true;
            }
            if (fieldName == "tasks")
            {
                uint ___tasks__sz__ = __os__.uncompact_uint32();
                tasks = new List<GTask>();
                for(uint ___i__=0; ___i__<___tasks__sz__; ___i__++)
                {
                    // A fresh GTask is handed to unmarshal for each element. The object returned,
                    // cast back to GTask, is the one stored.
                    GTask ___tasks__x__ = new GTask();
                    ___tasks__x__ = (GTask)__os__.unmarshal(___tasks__x__);
                    tasks.Add( ___tasks__x__);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// With finish_task_list [3,7] and an empty tasks list this gives
        /// {GTaskInfo:{finish_task_list:[3,7],tasks:[]}}. Unlike the stream form, a null list
        /// prints as null rather than [].
        /// </summary>
        public override StringBuilder AppendTo( StringBuilder sb)
        {
            sb.Append("{GTaskInfo:{");
            sb.Append("finish_task_list:");
            if (finish_task_list != null)
            {
                sb.Append('[');
                for (int i__=0; i__<finish_task_list.Count; i__++)
                {
                    // Each element except the first is preceded by a comma, so no trailing comma
                    // appears.
                    if( i__ != 0) sb.Append(',');
                    sb.Append(finish_task_list[i__]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",tasks:");
            if (tasks != null)
            {
                sb.Append('[');
                for (int i__=0; i__<tasks.Count; i__++)
                {
                    if( i__ != 0) sb.Append(',');
                    // List elements are rendered by ProtocolExtension.AppendEx rather than by
                    // StringBuilder.Append.
                    ProtocolExtension.AppendEx( sb, tasks[i__]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
    }
}
