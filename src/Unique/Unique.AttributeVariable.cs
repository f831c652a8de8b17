/*
 * Holds numeric attributes as a base value, a multiplier and an addend. The result, basic *
 * relative + absolute, is computed lazily and cached until a component changes. AttributeVariable
 * keeps each component in a small wrapper type that stores a transformed copy of the number and
 * converts it back through implicit operators, so arithmetic reads the wrappers as plain doubles
 * and floats. The three range classes pair two AttributeVariables as lower and upper bounds and
 * clamp a stored value into them when it is read. They differ mainly in value type, and only the
 * long version reads and writes binary.
 */
using System;
using System.IO;

namespace Unique
{
    /************************************************************************/
    // 属性值

    public class AttributeVariable
    {
        #region

        /// <summary>
        /// Every read of these components goes through the wrapper's implicit conversion back to
        /// double or float.
        /// </summary>
        AttributeVariableDouble _basic;
        AttributeVariableFloat _relative;
        AttributeVariableDouble _absolute;

        /// <summary>
        /// This cached result is valid only while _dirty is false. Every setter and Redefine set
        /// _dirty, so the next Value read recomputes it.
        /// </summary>
        AttributeVariableDouble _value;
        bool _dirty;
        /// <summary>
        /// When true, the computed value is floored at zero. For example, basic 10, relative 0.5
        /// and absolute -8 give -3, which is stored as 0.
        /// </summary>
        readonly bool _nonnegative;

        public AttributeVariable(double basic = 0.0, float relative = 1.0f, double absolute = 0.0, bool nonnegative = true)
        {
            _nonnegative = nonnegative;
            // Redefine must run here so the wrapper fields are non-null before any getter converts
            // them; converting a null wrapper to double throws.
            Redefine(basic, relative, absolute);
        }

        /// <summary>
        /// This replaces all three components at once. An omitted relative or absolute resets to 1
        /// or 0 rather than keeping its current value.
        /// </summary>
        public void Redefine(double basic, float relative = 1.0f, double absolute = 0.0)
        {
            _basic = basic;
            _relative = relative;
            _absolute = absolute;
            _dirty = true;
        }

        public void CopyFrom(AttributeVariable v)
        {
            // Only the three components are copied. _nonnegative is readonly and keeps the value
            // this instance was constructed with.
            Redefine(v.Basic, v.Relative, v.Absolute);
        }

        public void ReadBinary(BinaryReader reader)
        {
            // This reads three 32-bit floats as basic, relative, absolute. Arguments evaluate left
            // to right, so the read order matches the order WriteBinary writes them.
            Redefine(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        }

        /// <summary>
        /// Basic and Absolute are narrowed to float, so a round trip through WriteBinary and
        /// ReadBinary keeps only float precision.
        /// </summary>
        public void WriteBinary(BinaryWriter writer)
        {
            writer.Write((float)Basic);
            writer.Write(Relative);
            writer.Write((float)Absolute);
        }

        public double Basic
        {
            get { return _basic; }

            set
            {
                _basic = value;
                _dirty = true;
            }
        }

        public float Relative
        {
            get { return _relative; }

            set
            {
                _relative = value;
                _dirty = true;
            }
        }

        public double Absolute
        {
            get { return _absolute; }

            set
            {
                _absolute = value;
                _dirty = true;
            }
        }

        /// <summary>
        /// This computes the value on demand and formats it with "#0": no decimals and at least one
        /// digit. For example, 12.4 gives "12" and 0.3 gives "0".
        /// </summary>
        public string ValueInt
        {
            get
            {
                if (_dirty)
                {
                    _value = _nonnegative ? Math.Max(0.0, _basic * _relative + _absolute) : (_basic * _relative + _absolute);
                    _dirty = false;
                }
                return ((double)_value).ToString("#0");
            }
        }

        /// <summary>
        /// This uses the same lazy computation as Value64, narrowed to float on return.
        /// </summary>
        public float Value32
        {
            get
            {
                if (_dirty)
                {
                    _value = _nonnegative ? Math.Max(0.0, _basic * _relative + _absolute) : (_basic * _relative + _absolute);
                    _dirty = false;
                }
                return (float)_value;
            }
        }

        /// <summary>
        /// For example, basic 100, relative 1.5 and absolute 20 give 170. Later reads return the
        /// cached 170 until a setter or Redefine runs.
        /// </summary>
        public double Value64
        {
            get
            {
                if (_dirty)
                {
                    _value = _nonnegative ? Math.Max(0.0, _basic * _relative + _absolute) : (_basic * _relative + _absolute);
                    _dirty = false;
                }
                return _value;
            }
        }

        /// <summary>
        /// Equality compares the inputs and the nonnegative flag, not the computed value. Basic 2
        /// with relative 1 and basic 1 with relative 2 both give 2 but are not equal.
        /// </summary>
        public bool Equals(AttributeVariable value)
        {
            if (value == null)
                return false;
            if (this == value)
                return true;

            return (_nonnegative == value._nonnegative)
                && (_basic.Equals(value._basic))
                && (_relative.Equals(value._relative))
                && (_absolute.Equals(value._absolute));
        }

        public override bool Equals(Object obj)
        {
            AttributeVariable vv = (obj as AttributeVariable);
            if (vv == null)
                return false; return Equals(vv);
        }

        public override int GetHashCode()
        {
            // This hashes the computed value, so it triggers the lazy computation if the instance
            // is dirty.
            return Value64.GetHashCode();
        }

        #endregion
    }

    /************************************************************************/
    // 混淆类

    public class AttributeVariableDouble
    {
        /// <summary>
        /// This holds a quarter of the number it represents. Storing divides by 4 and reading
        /// multiplies by 4, so callers get back the number they assigned.
        /// </summary>
        double value;

        public static implicit operator double(AttributeVariableDouble self)
        {
            return self.value * 4.0;
        }

        /// <summary>
        /// Because this is a class, every implicit conversion from double allocates a new instance.
        /// Assigning a double to a field therefore replaces the wrapper rather than changing it in
        /// place.
        /// </summary>
        public static implicit operator AttributeVariableDouble(double v)
        {
            AttributeVariableDouble d = new AttributeVariableDouble();
            d.value = v / 4.0;
            return d;
        }

        /// <summary>
        /// This compares the stored quarter values through ExtendedDouble.EqualsEx, and the
        /// argument must be non-null.
        /// </summary>
        public bool Equals(AttributeVariableDouble v)
        {
            return ExtendedDouble.EqualsEx(value, v.value);
        }
    }

    /// <summary>
    /// As a struct this is copied on assignment. Its default holds 0, which also reads back as 0.
    /// </summary>
    struct AttributeVariableFloat
    {
        float value;

        public static implicit operator float(AttributeVariableFloat self)
        {
            return self.value * 4.0f;
        }

        public static implicit operator AttributeVariableFloat(float v)
        {
            var f = new AttributeVariableFloat();
            f.value = v / 4.0f;
            return f;
        }

        public bool Equals(AttributeVariableFloat v)
        {
            // This compares the stored quarter values through ExtendedFloat.EqualsEx.
            return ExtendedFloat.EqualsEx(value, v.value);
        }
    }

    class AttributeVariableInt64
    {
        /// <summary>
        /// Storing and reading both XOR with the same constant. XOR applied twice cancels, so a
        /// long round-trips unchanged.
        /// </summary>
        long value;

        public static implicit operator long(AttributeVariableInt64 self)
        {
            return self.value ^ -35640897904522716L;
        }

        public static implicit operator AttributeVariableInt64(long v)
        {
            AttributeVariableInt64 ll = new AttributeVariableInt64();
            ll.value = v ^ -35640897904522716L;
            return ll;
        }
    }

    /************************************************************************/
    // 属性变量区间 float

    public class RangeAttributeVariable_float
    {
        #region

        /// <summary>
        /// The bounds use AttributeVariable's nonnegative default, so Min and Max are never below
        /// zero. For example, a min basic of -5 yields Min 0.
        /// </summary>
        private AttributeVariable _min;
        private AttributeVariable _max;
        private AttributeVariableFloat _value;
        /// <summary>
        /// This is set by any change to a bound or to the value. The Value getter clamps and then
        /// clears it.
        /// </summary>
        private bool _dirty;

        public RangeAttributeVariable_float(double min, double max, float value,
            float minRelative = 1.0f, float minAbsolute = 0.0f, float maxRelative = 1.0f, float maxAbsolute = 0.0f)
        {
            _min = new AttributeVariable(min, minRelative, minAbsolute);
            _max = new AttributeVariable(max, maxRelative, maxAbsolute);
            // The value is stored unclamped, and clamping happens on the first read of Value.
            _value = value;
            _dirty = true;
        }

        public void Redefine(double min, double max, float value, float minRelative = 1.0f, float minAbsolute = 0.0f,
            float maxRelative = 1.0f, float maxAbsolute = 0.0f)
        {
            _min.Redefine(min, minRelative, minAbsolute);
            _max.Redefine(max, maxRelative, maxAbsolute);
            _value = value;
            _dirty = true;
        }

        /// <summary>
        /// This copies into the existing _min and _max objects instead of taking the other
        /// instance's references, so two ranges never share bound objects.
        /// </summary>
        public void CopyFrom(RangeAttributeVariable_float from)
        {
            _min.CopyFrom(from._min);
            _max.CopyFrom(from._max);
            _value = from._value;
            _dirty = true;
        }

        public double MinBasic
        {
            get { return _min.Basic; }

            set
            {
                _min.Basic = value;
                _dirty = true;
            }
        }

        public float MinRelative
        {
            get { return _min.Relative; }

            set
            {
                _min.Relative = value;
                _dirty = true;
            }
        }

        public double MinAbsolute
        {
            get { return _min.Absolute; }

            set
            {
                _min.Absolute = value;
                _dirty = true;
            }
        }

        public double MaxBasic
        {
            get { return _max.Basic; }

            set
            {
                _max.Basic = value;
                _dirty = true;
            }
        }

        public float MaxRelative
        {
            get { return _max.Relative; }

            set
            {
                _max.Relative = value;
                _dirty = true;
            }
        }

        public double MaxAbsolute
        {
            get { return _max.Absolute; }

            set
            {
                _max.Absolute = value;
                _dirty = true;
            }
        }

        public float Value
        {
            get
            {
                if (_dirty)
                {
                    // Min is applied after Max, so if Min exceeds Max the result is Min. The
                    // clamped result overwrites the stored value: with range 0..10, setting 15
                    // reads as 10, and raising Max to 20 afterwards still reads 10, not 15.
                    _value = (float)Math.Max(this.Min, Math.Min(this.Max, _value));
                    _dirty = false;
                }
                return _value;
            }

            set
            {
                _value = value;
                _dirty = true;
            }
        }

        /// <summary>
        /// Min and Max are the computed basic * relative + absolute of each bound, floored at zero.
        /// </summary>
        public double Min
        {
            get { return _min.Value64; }
        }

        public double Max
        {
            get { return _max.Value64; }
        }

        #endregion
    }

    /************************************************************************/
    // 属性变量区间 int

    public class RangeAttributeVariable_int
    {
        #region

        private AttributeVariable _min;
        private AttributeVariable _max;
        /// <summary>
        /// This is a plain int, unlike the float and long versions, which keep the value in a
        /// wrapper.
        /// </summary>
        private int _value;
        private bool _dirty;

        public RangeAttributeVariable_int(double min, double max, int value,
            float minRelative = 1.0f, float minAbsolute = 0.0f, float maxRelative = 1.0f, float maxAbsolute = 0.0f)
        {
            _min = new AttributeVariable(min, minRelative, minAbsolute);
            _max = new AttributeVariable(max, maxRelative, maxAbsolute);
            _value = value;
            _dirty = true;
        }

        public void Redefine(double min, double max, int value, float minRelative = 1.0f, float minAbsolute = 0.0f,
            float maxRelative = 1.0f, float maxAbsolute = 0.0f)
        {
            _min.Redefine(min, minRelative, minAbsolute);
            _max.Redefine(max, maxRelative, maxAbsolute);
            _value = value;
            _dirty = true;
        }

        public void CopyFrom(RangeAttributeVariable_int from)
        {
            _min.CopyFrom(from._min);
            _max.CopyFrom(from._max);
            _value = from._value;
            _dirty = true;
        }

        public double MinBasic
        {
            get { return _min.Basic; }

            set
            {
                _min.Basic = value;
                _dirty = true;
            }
        }

        public float MinRelative
        {
            get { return _min.Relative; }

            set
            {
                _min.Relative = value;
                _dirty = true;
            }
        }

        public double MinAbsolute
        {
            get { return _min.Absolute; }

            set
            {
                _min.Absolute = value;
                _dirty = true;
            }
        }

        public double MaxBasic
        {
            get { return _max.Basic; }

            set
            {
                _max.Basic = value;
                _dirty = true;
            }
        }

        public float MaxRelative
        {
            get { return _max.Relative; }

            set
            {
                _max.Relative = value;
                _dirty = true;
            }
        }

        public double MaxAbsolute
        {
            get { return _max.Absolute; }

            set
            {
                _max.Absolute = value;
                _dirty = true;
            }
        }

        public int Value
        {
            get
            {
                if (_dirty)
                {
                    // The (int) casts truncate toward zero. For example, Min 2.7 becomes 2 and Max
                    // 9.9 becomes 9, so a value of 10 clamps to 9.
                    _value = Math.Max((int)this.Min, Math.Min((int)this.Max, _value));
                    _dirty = false;
                }
                return _value;
            }

            set
            {
                _value = value;
                _dirty = true;
            }
        }

        public double Min
        {
            get { return _min.Value64; }
        }

        public double Max
        {
            get { return _max.Value64; }
        }

        #endregion
    }

    /************************************************************************/
    // 属性变量区间 long

    public class RangeAttributeVariable_long
    {
        #region

        private AttributeVariable _min;
        private AttributeVariable _max;
        /// <summary>
        /// The value is kept in the XOR wrapper. Each assignment of a long creates a new wrapper
        /// through the implicit conversion.
        /// </summary>
        private AttributeVariableInt64 _value;
        private bool _dirty;

        public RangeAttributeVariable_long(double min, double max, long value,
            float minRelative = 1.0f, float minAbsolute = 0.0f, float maxRelative = 1.0f, float maxAbsolute = 0.0f)
        {
            _min = new AttributeVariable(min, minRelative, minAbsolute);
            _max = new AttributeVariable(max, maxRelative, maxAbsolute);
            _value = value;
            _dirty = true;
        }

        public void Redefine(double min, double max, long value, float minRelative = 1.0f, double minAbsolute = 0.0,
            float maxRelative = 1.0f, double maxAbsolute = 0.0)
        {
            _min.Redefine(min, minRelative, minAbsolute);
            _max.Redefine(max, maxRelative, maxAbsolute);
            _value = value;
            _dirty = true;
        }

        public void CopyFrom(RangeAttributeVariable_long from)
        {
            _min.CopyFrom(from._min);
            _max.CopyFrom(from._max);
            _value = from._value;
            _dirty = true;
        }

        /// <summary>
        /// The layout is min's three floats, max's three floats, then one Int64 value. This must
        /// match the order in WriteBinary.
        /// </summary>
        public void ReadBinary(BinaryReader reader)
        {
            _min.ReadBinary(reader);
            _max.ReadBinary(reader);
            _value = reader.ReadInt64();
            _dirty = true;
        }

        public void WriteBinary(BinaryWriter writer)
        {
            _min.WriteBinary(writer);
            _max.WriteBinary(writer);
            // The cast unwraps the stored value, so the real number is written rather than its
            // transformed form.
            writer.Write((long)_value);
        }

        public double MinBasic
        {
            get { return _min.Basic; }

            set
            {
                _min.Basic = value;
                _dirty = true;
            }
        }

        public float MinRelative
        {
            get { return _min.Relative; }

            set
            {
                _min.Relative = value;
                _dirty = true;
            }
        }

        public double MinAbsolute
        {
            get { return _min.Absolute; }

            set
            {
                _min.Absolute = value;
                _dirty = true;
            }
        }

        public double MaxBasic
        {
            get { return _max.Basic; }

            set
            {
                _max.Basic = value;
                _dirty = true;
            }
        }

        public float MaxRelative
        {
            get { return _max.Relative; }

            set
            {
                _max.Relative = value;
                _dirty = true;
            }
        }

        public double MaxAbsolute
        {
            get { return _max.Absolute; }

            set
            {
                _max.Absolute = value;
                _dirty = true;
            }
        }

        public long Value
        {
            get
            {
                if (_dirty)
                {
                    // The (long) casts truncate the bounds toward zero. The clamped long is
                    // wrapped again on assignment and stays clamped in storage.
                    _value = Math.Max((long)this.Min, Math.Min((long)this.Max, _value));
                    _dirty = false;
                }
                return _value;
            }

            set
            {
                _value = value;
                _dirty = true;
            }
        }

        public double Min
        {
            get { return _min.Value64; }
        }

        public double Max
        {
            get { return _max.Value64; }
        }

        #endregion
    }
}
