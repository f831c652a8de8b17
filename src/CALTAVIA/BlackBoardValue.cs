using System;

namespace CALTAVIA
{
    /// <summary>
    /// A blackboard value. The arithmetic operators ask the left operand's kind (Plus, Minus,
    /// Multiply, Divide); a kind that does not support an operation logs it and gives DefaultValue.
    /// </summary>
    [Serializable]
    public class BlackBoardValue
    {
        public static readonly BlackBoardValue DefaultValue = new BlackBoardValue();

        /// <summary>
        /// A copy of this value of the same kind, so changing one leaves the other as it was.
        /// </summary>
        public virtual BlackBoardValue Clone()
        {
            return (BlackBoardValue)MemberwiseClone();
        }

        public virtual bool LessThan(BlackBoardValue rhs)
        {
            LogMan.Error("{0} < {1} not implemented.", GetType(), rhs.GetType());
            return false;
        }

        public virtual void Assign(BlackBoardValue rhs)
        {
            LogMan.Error("{0} = {1} not implemented.", GetType(), rhs.GetType());
        }

        protected virtual BlackBoardValue Plus(BlackBoardValue rhs)
        {
            LogMan.Error("{0} + {1} not implemented.", GetType(), rhs.GetType());
            return DefaultValue;
        }

        protected virtual BlackBoardValue Minus(BlackBoardValue rhs)
        {
            LogMan.Error("{0} - {1} not implemented.", GetType(), rhs.GetType());
            return DefaultValue;
        }

        protected virtual BlackBoardValue Multiply(BlackBoardValue rhs)
        {
            LogMan.Error("{0} * {1} not implemented.", GetType(), rhs.GetType());
            return DefaultValue;
        }

        protected virtual BlackBoardValue Divide(BlackBoardValue rhs)
        {
            LogMan.Error("{0} / {1} not implemented.", GetType(), rhs.GetType());
            return DefaultValue;
        }

        public static BlackBoardValue operator +(BlackBoardValue lhs, BlackBoardValue rhs)
        {
            return lhs.Plus(rhs);
        }

        public static BlackBoardValue operator -(BlackBoardValue lhs, BlackBoardValue rhs)
        {
            return lhs.Minus(rhs);
        }

        public static BlackBoardValue operator *(BlackBoardValue lhs, BlackBoardValue rhs)
        {
            return lhs.Multiply(rhs);
        }

        public static BlackBoardValue operator /(BlackBoardValue lhs, BlackBoardValue rhs)
        {
            return lhs.Divide(rhs);
        }
    }
}
