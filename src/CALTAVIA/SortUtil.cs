/*
 * Sorts a List<T> in place by several public fields or properties of T, each ascending or
 * descending, reading the values through reflection. SetPropertys stores the key names and
 * direction flags, fills in missing flags as ascending, then resolves every name to a FieldInfo or
 * PropertyInfo and throws if any name cannot be found. Sort passes Compare to List.Sort. Compare
 * walks the keys in order and returns the first non-zero result from CompareOne, which reads both
 * values and compares them according to the member's declared type. Only int, double, float,
 * string and DateTime members can be compared, and any other type throws during sorting.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CALTAVIA
{
    public class SortUtil<T>
    {
        /// <summary>
        /// Key names in priority order. Index i here must match _sortBy[i] and _members[i], because
        /// Compare reads all three by the same index.
        /// </summary>
        private List<string> _propertyName = null;
        /// <summary>
        /// One flag per key. True makes CompareOne compare x against y (ascending), and false swaps
        /// the operands (descending).
        /// </summary>
        private List<bool> _sortBy = null;

        /// <summary>
        /// Held by reference, so Sort reorders this same list and returns it.
        /// </summary>
        private List<T> _list;
        /// <summary>
        /// Resolved reflection members, rebuilt by HasProperty on every SetPropertys call. Each
        /// entry is either a FieldInfo or a PropertyInfo.
        /// </summary>
        private List<MemberInfo> _members;

        /// <summary>
        /// Validation runs here, so an unknown, empty or null key name fails at construction rather
        /// than when Sort is called.
        /// </summary>
        public SortUtil(List<T> list, List<string> propertyName, List<bool> sortBy = null)
        {
            _list = list;
            SetPropertys(propertyName, sortBy);
        }

        /// <summary>
        /// A new list keeps the members already resolved, because they depend only on T, so the
        /// keys need not be set again.
        /// </summary>
        public List<T> List
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }

        /// <summary>
        /// A null argument keeps whatever was stored before, so directions can be changed on their
        /// own. The names only have a fallback once the constructor has stored them. Example: names
        /// ["Age", "Name"] with no flags yields _sortBy [true, true]. Passing new names whose count
        /// differs from an earlier flag list, without passing new flags, throws the length
        /// mismatch.
        /// </summary>
        public void SetPropertys(List<string> propertyName = null, List<bool> sortBy = null)
        {
            if (propertyName != null)
                _propertyName = propertyName;
            if (_propertyName == null)
                throw new ArgumentNullException("没有传有效的排序字段名!");

            int length = _propertyName.Count; 

            if (sortBy != null)
                _sortBy = sortBy;
            // Flags are generated only when none were ever given. Each generated flag is true, so
            // every key sorts ascending.
            if (_sortBy == null)
            {
                _sortBy = new List<bool>();
                for (int i = 0; i < length; i++)
                {
                    _sortBy.Add(true);
                }
            }
            else if (length != _sortBy.Count)
                throw new ArgumentNullException("排序字段长度和排序类型长度不符!");

            // Resolution runs after both lists are set, so that _members is rebuilt to match the
            // new names.
            CheckProperty();
        }

        /// <summary>
        /// List.Sort is not stable, so items that tie on every key may come out in any order. An
        /// exception thrown inside Compare reaches the caller wrapped in an
        /// InvalidOperationException by List.Sort.
        /// </summary>
        public List<T> Sort()
        {
            _list.Sort(Compare);
            return _list;
        }

        //检查排序字段合法性
        private void CheckProperty()
        {
            if (!HasProperty())
                throw new ArgumentNullException("在对象中没有找到指定属性!");
        }

        //检查排序字段列表中所有字段在对象中是否存在,并将检查通过的字段值存入当前列表
        private bool HasProperty()
        {
            int length = _propertyName.Count;
            // Old members are always dropped, so the indexes line up with the current names.
            if (_members == null)
                _members = new List<MemberInfo>();
            else
                _members.Clear();
            for (int i = 0; i < length; i++)
            {
                // An empty or null name fails the whole check. Entries added before it stay in
                // _members, but CheckProperty then throws.
                if (string.IsNullOrEmpty(_propertyName[i])) return false;
                Type type = typeof(T);
                // Type.GetField(string) and Type.GetProperty(string) find public members only, so
                // a non-public name makes the check fail.
                FieldInfo field = type.GetField(_propertyName[i]);
                if (field != null)
                {
                    _members.Add(field);
                    continue;
                }

                PropertyInfo properTy = type.GetProperty(_propertyName[i]);
                if (properTy != null)
                {
                    _members.Add(properTy);
                    continue;
                }

                return false;
            }
            return true;
        }

        //通过传入的x，y对象根据排序字段列表进行比较
        private int Compare(T x, T y)
        {
            // Keys are tried in priority order, and the first non-zero result decides. Example
            // with Age ascending and Name descending: x (30, "Ann") and y (30, "Bob") tie on Age.
            // Then "Bob".CompareTo("Ann") is positive, so x sorts after y. If every key ties, 0 is
            // returned.
            int ret = 0;
            int length = _propertyName.Count;
            for (int i = 0; i < length; i++)
            {
                // The is check picks the overload, because _members holds both reflection types.
                if(_members[i] is FieldInfo)
                    ret = CompareOne(x, y, _members[i] as FieldInfo, _sortBy[i]);
                else
                    ret = CompareOne(x, y, _members[i] as PropertyInfo, _sortBy[i]);
                if (ret != 0)
                    return ret;
            }
            return ret;
        }

        //单一字段排序
        private int CompareOne(T x, T y, FieldInfo field, bool sortBy)
        {
            // Dispatch uses the full type name, so only exact matches count. A long, a decimal or
            // a nullable int (whose name is System.Nullable`1[System.Int32]) all reach the default
            // branch.
            string type = field.FieldType.ToString();
            switch (type)
            {
                case "System.Int32":
                    {
                        int ix = 0;
                        int iy = 0;
                        if (field.GetValue(x) != null)
                            ix = Convert.ToInt32(field.GetValue(x));
                        if (field.GetValue(y) != null)
                            iy = Convert.ToInt32(field.GetValue(y));
                        if (sortBy)
                            return ix.CompareTo(iy);
                        else
                            return iy.CompareTo(ix);
                    }
                case "System.Double":
                    {
                        double doubleX = 0;
                        double doubleY = 0;
                        if (field.GetValue(x) != null)
                            doubleX = Convert.ToDouble(field.GetValue(x));
                        if (field.GetValue(y) != null)
                            doubleY = Convert.ToDouble(field.GetValue(y));
                        if (sortBy)
                            return doubleX.CompareTo(doubleY);
                        else
                            return doubleY.CompareTo(doubleX);
                    }
                case "System.Single":
                    {
                        float floatX = 0;
                        float floatY = 0;
                        if (field.GetValue(x) != null)
                            floatX = Convert.ToSingle(field.GetValue(x));
                        if (field.GetValue(y) != null)
                            floatY = Convert.ToSingle(field.GetValue(y));
                        if (sortBy)
                            return floatX.CompareTo(floatY);
                        else
                            return floatY.CompareTo(floatX);
                    }
                // A null string compares as the empty string, so null and "" tie. string.CompareTo
                // uses the current culture, not ordinal order.
                case "System.String":
                    {
                        string strx = string.Empty;
                        string stry = string.Empty;
                        if (field.GetValue(x) != null)
                            strx = field.GetValue(x).ToString();
                        if (field.GetValue(y) != null)
                            stry = field.GetValue(y).ToString();
                        if (sortBy)
                            return strx.CompareTo(stry);
                        else
                            return stry.CompareTo(strx);
                    }
                case "System.DateTime":
                    {
                        DateTime dtx = DateTime.Now;
                        DateTime dty = DateTime.Now;
                        if (field.GetValue(x) != null)
                            dtx = Convert.ToDateTime(field.GetValue(x));
                        if (field.GetValue(y) != null)
                            dty = Convert.ToDateTime(field.GetValue(y));
                        if (sortBy)
                            return dtx.CompareTo(dty);
                        else
                            return dty.CompareTo(dtx);
                    }
                default:
                    // Thrown at the first comparison that reaches such a member, so Sort fails
                    // instead of skipping that key.
                    throw new ArgumentNullException(string.Format("遇到尚不支持的{0}数据类型排序", type));
            }
        }

        //单一字段排序
        private int CompareOne(T x, T y, PropertyInfo property, bool sortBy)
        {
            // Follows the same rules as the field overload but reads values through the property
            // getter. An exception from a getter surfaces through the sort.
            string type = property.PropertyType.ToString();
            switch (type)
            {
                case "System.Int32":
                    {
                        int ix = 0;
                        int iy = 0;
                        if (property.GetValue(x, null) != null)
                            ix = Convert.ToInt32(property.GetValue(x, null));
                        if (property.GetValue(y, null) != null)
                            iy = Convert.ToInt32(property.GetValue(y, null));
                        if (sortBy)
                            return ix.CompareTo(iy);
                        else
                            return iy.CompareTo(ix);
                    }
                case "System.Double":
                    {
                        double doubleX = 0;
                        double doubleY = 0;
                        if (property.GetValue(x, null) != null)
                            doubleX = Convert.ToDouble(property.GetValue(x, null));
                        if (property.GetValue(y, null) != null)
                            doubleY = Convert.ToDouble(property.GetValue(y, null));
                        if (sortBy)
                            return doubleX.CompareTo(doubleY);
                        else
                            return doubleY.CompareTo(doubleX);
                    }
                case "System.Single":
                    {
                        float floatX = 0;
                        float floatY = 0;
                        if (property.GetValue(x, null) != null)
                            floatX = Convert.ToSingle(property.GetValue(x, null));
                        if (property.GetValue(y, null) != null)
                            floatY = Convert.ToSingle(property.GetValue(y, null));
                        if (sortBy)
                            return floatX.CompareTo(floatY);
                        else
                            return floatY.CompareTo(floatX);
                    }
                case "System.String":
                    {
                        string strx = string.Empty;
                        string stry = string.Empty;
                        if (property.GetValue(x, null) != null)
                            strx = property.GetValue(x, null).ToString();
                        if (property.GetValue(y, null) != null)
                            stry = property.GetValue(y, null).ToString();
                        if (sortBy)
                            return strx.CompareTo(stry);
                        else
                            return stry.CompareTo(strx);
                    }
                case "System.DateTime":
                    {
                        DateTime dtx = DateTime.Now;
                        DateTime dty = DateTime.Now;
                        if (property.GetValue(x, null) != null)
                            dtx = Convert.ToDateTime(property.GetValue(x, null));
                        if (property.GetValue(y, null) != null)
                            dty = Convert.ToDateTime(property.GetValue(y, null));
                        if (sortBy)
                            return dtx.CompareTo(dty);
                        else
                            return dty.CompareTo(dtx);
                    }
                default:
                    throw new ArgumentNullException(string.Format("遇到尚不支持的{0}数据类型排序", type));
            }
        }

    }
}
