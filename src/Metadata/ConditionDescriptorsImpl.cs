/*
 * Data for a compound condition: its conditions, binary expressions that join two integer operands
 * with an EventResultOp, and a free-text expression string.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;

using Unique.StageUnits;
using Unique;

namespace Metadata
{
    [Serializable]
    public class ResultExpress
    {
        public int id = 0;
        public int lhs = 0;
        /// <summary>
        /// Each operand has its own bool flag stored beside it; lhs and rhs are read together with
        /// these flags.
        /// </summary>
        public bool ConditionOrResult_lhs;
        public int rhs = 0;
        public bool ConditionOrResult_rhs;

        public EventResultOp op;
    }

    [Serializable]
    public class ComplexConditionData
    {
        public List<ConditionDescriptor> conditions = new List<ConditionDescriptor>();
        public List<ResultExpress> resultExpresses = new List<ResultExpress>();

        public string   expression = "";
    }
}
