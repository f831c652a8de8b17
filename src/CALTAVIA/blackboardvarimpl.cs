/*
 * Serializable operands for blackboard-driven logic and the typed blackboard values they read.
 * Each BB wrapper either returns its own literal value or, when useBlackBoardData is set, looks up
 * blackBoardDataName through an IVariableProvider and returns the matching typed value. It falls
 * back to a default when the provider is null or the lookup misses. The BlackBoardValue subclasses
 * define equality, hashing and assignment between values of the same type, and for vectors also
 * arithmetic with other vectors or float scalars.
 */
using Unique.BlackBoard.Expression;
using System;

namespace CALTAVIA
{
    /// <summary>
    /// Integer operand that can be set directly or bound to a named blackboard variable.
    /// </summary>
    [System.Serializable]
    public class BBInt
    {
        public int value = 0;

        public int GetData(IVariableProvider blackBoardDataProvider)
        {
            // A null provider yields 0 even when a literal value is set.
            if (blackBoardDataProvider != null)
            {
                if (useBlackBoardData)
                {
                    // An int variable is used as is; a float variable is also accepted and
                    // truncated toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
                    BlackBoardValue_Int data = blackBoardDataProvider.GetVariableValue(blackBoardDataName) as BlackBoardValue_Int;
                    if (data != null)
                        return data.value;
                    BlackBoardValue_Float dataFlt = blackBoardDataProvider.GetVariableValue(blackBoardDataName) as BlackBoardValue_Float;
                    if (dataFlt != null)
                        return (int)dataFlt.value;
                }
                else
                {
                    return value;
                }
            }

            // Reached when the provider is null or the named variable is missing or of another
            // type.
            return 0;
        }

        public override string ToString()
        {
            // Shows the bound variable name in binding mode, otherwise the literal value.
            return string.Format("{0}", useBlackBoardData ? blackBoardDataName : value.ToString());
        }


        /// <summary>
        /// Switches GetData and ToString between the literal value field and the lookup by
        /// blackBoardDataName.
        /// </summary>
        public bool useBlackBoardData = false;
        public string blackBoardDataName = null;
    }

    [Serializable]
    public class BlackBoardValue_Object : BlackBoardValue
    {
        /// <summary>
        /// Excluded from serialization, so a deserialized instance starts with a null value.
        /// </summary>
        [NonSerialized] public System.Object value = null;

        #region Constructors
        public BlackBoardValue_Object()
        {
        }

        public BlackBoardValue_Object(System.Object v)
        {
            value = v;
        }
        #endregion
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (object.ReferenceEquals(this, obj))
                return true;
            BlackBoardValue_Object rt = obj as BlackBoardValue_Object;
            if (rt == null)
                return false;
            // With both operands typed as object, == compares references, so two wrappers are
            // equal only when they hold the same object or both hold null.
            return (value == rt.value);
        }
        public override int GetHashCode()
        {
            return value.GetHashCode();
        }
        /// <summary>
        /// Assign copies only from another object value; any other type is logged and the current
        /// value is kept.
        /// </summary>
        public override void Assign(BlackBoardValue rhs)
        {
            if (rhs == null)
                return;
            var g = rhs as BlackBoardValue_Object;
            if (g != null)
                value = g.value;
            else
                LogMan.Error("{0} = {1} not implemented.", this.GetType(), rhs.GetType());
        }
    }

	// ----
	[System.Serializable]
	public class BBObjectData
	{
		/// <summary>
		/// May be null, in which case GetData in literal mode returns null rather than
		/// ObjectData.Invalid.
		/// </summary>
		public Metadata.ObjectData value = null;

		public Metadata.ObjectData GetData(IVariableProvider blackBoardDataProvider)
		{
			if (blackBoardDataProvider != null)
			{
				if (useBlackBoardData)
				{
					BlackBoardValue_ObjectData data = blackBoardDataProvider.GetVariableValue(blackBoardDataName) as BlackBoardValue_ObjectData;
					if (data != null)
						return data.value;
				}
				else
				{
					return value;
				}
			}

			// Invalid is returned both when the provider is null and when the lookup fails.
			return Metadata.ObjectData.Invalid;
		}


		public override string ToString()
		{
			return string.Format("{0}", useBlackBoardData ? _GetBlackBoardDataName(blackBoardDataName) : (value == null ? string.Empty : value.ToString()));
		}

		private string _GetBlackBoardDataName(string blackBoardDataName)
		{
			// The name targetObject is shown with a readable label; other names are shown
			// unchanged.
			if (blackBoardDataName == "targetObject")
				return "当前目标" ;
			return blackBoardDataName;
		}

		public bool useBlackBoardData = false;
		public string blackBoardDataName = null;
	}

	[Serializable]
	public class BlackBoardValue_ObjectData : BlackBoardValue
	{
		/// <summary>
		/// Each instance owns this ObjectData, which is created here and later filled through
		/// Assign.
		/// </summary>
		[NonSerialized]
		public Metadata.ObjectData value = new Metadata.ObjectData();

		public BlackBoardValue_ObjectData()
		{
		}

		public BlackBoardValue_ObjectData(Metadata.ObjectData v)
		{
			// Fills the owned instance through Assign rather than storing the reference v, which
			// is what lets Clone give the copy its own ObjectData.
			value.Assign(v);
		}

		/// <summary>
		/// The copy owns its own ObjectData.
		/// </summary>
		public override BlackBoardValue Clone()
		{
			return new BlackBoardValue_ObjectData(value);
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (object.ReferenceEquals(this, obj))
				return true;
			BlackBoardValue_ObjectData rt = obj as BlackBoardValue_ObjectData;
			if (rt == null)
				return false;
			// Equality and hashing both defer to ObjectData, so they follow its own rules.
			return (value.Equals(rt.value));
		}

		public override int GetHashCode()
		{
			return value.GetHashCode();
		}

		public override void Assign(BlackBoardValue rhs)
		{
			if (rhs == null)
				return;
			var g = rhs as BlackBoardValue_ObjectData;
			// Updates the owned instance through its Assign rather than replacing the field, so
			// references to value taken earlier still point at it.
			if (g != null)
				value.Assign(g.value);
			else
				LogMan.Error("{0} = {1} not implemented.", this.GetType(), rhs.GetType());
		}

		public override string ToString()
		{
			return string.Format("ObjectData: {0}", (value == null ? string.Empty : value.ToString()));
		}
	}

    // ----
    [System.Serializable]
    public class BBVector3
    {
        public FFVector3 value = new FFVector3();

        public FFVector3 GetData(IVariableProvider blackBoardDataProvider)
        {
            if (blackBoardDataProvider != null)
            {
                if (useBlackBoardData)
                {
                    BlackBoardValue_Vector3 data = blackBoardDataProvider.GetVariableValue(blackBoardDataName) as BlackBoardValue_Vector3;
                    if (data != null)
                        return data.value;
                }
                else
                {
                    return value;
                }
            }
            // Fallback when the provider is null or the variable is missing or is not a vector.
            return FFVector3.zero;
        }

        public override string ToString()
        {
            return string.Format("{0}", useBlackBoardData ? blackBoardDataName : value.ToString());
        }

        public bool useBlackBoardData = false;
        public string blackBoardDataName = null;
    }

    [Serializable]
    public class BlackBoardValue_Vector3 : BlackBoardValue
    {
        public FFVector3 value;

        #region Constructors
        public BlackBoardValue_Vector3()
        {
        }

        public BlackBoardValue_Vector3(FFVector3 v)
        {
            value = v;
        }
        #endregion
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (object.ReferenceEquals(this, obj))
                return true;
            BlackBoardValue_Vector3 rt = obj as BlackBoardValue_Vector3;
            if (rt == null)
                return false;
            // Uses EqualsEx from ExtendedFFVector instead of the vector's own Equals.
            return (Unique.ExtendedFFVector.EqualsEx(value, rt.value));
        }
        public override int GetHashCode()
        {
            return value.GetHashCode();
        }
        public override void Assign(BlackBoardValue rhs)
        {
            if (rhs == null)
                return;
            var g = rhs as BlackBoardValue_Vector3;
            if (g != null)
                value = g.value;
            else
                LogMan.Error("{0} = {1} not implemented.", this.GetType(), rhs.GetType());
        }
        public override string ToString()
        {
            return string.Format("Vector3: {0}", value);
        }

        /// <summary>
        /// Addition and subtraction accept only another vector; any other type is logged and gives
        /// BlackBoardValue.DefaultValue.
        /// </summary>
        protected override BlackBoardValue Plus(BlackBoardValue rhs)
        {
            var g = rhs as BlackBoardValue_Vector3;
            if (g != null)
                return new BlackBoardValue_Vector3(value + g.value);
            else
                LogMan.Error("{0} + {1} not implemented.", this.GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }

        protected override BlackBoardValue Minus(BlackBoardValue rhs)
        {
            var g = rhs as BlackBoardValue_Vector3;
            if (g != null)
                return new BlackBoardValue_Vector3(value - g.value);
            else
                LogMan.Error("{0} - {1} not implemented.", this.GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }

        protected override BlackBoardValue Multiply(BlackBoardValue rhs)
        {
            // Scaling takes a float blackboard operand whose value is cast to float; a vector or
            // int operand is logged and returns the default value.
            var g = rhs as BlackBoardValue_Float;
            if (g != null)
                return new BlackBoardValue_Vector3(value * (float)g.value);
            else
                LogMan.Error("{0} * {1} not implemented.", this.GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }

        protected override BlackBoardValue Divide(BlackBoardValue rhs)
        {
            var g = rhs as BlackBoardValue_Float;
            // Like Multiply, division needs a float operand; any other operand type is logged and
            // yields the default value.
            if (g != null)
                return new BlackBoardValue_Vector3(value / (float)g.value);
            else
                LogMan.Error("{0} / {1} not implemented.", this.GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }
    }
}
