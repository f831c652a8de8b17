/*
 * Requires a non-empty value. Validate rejects null, empty strings, Int32 zero and empty arrays or
 * lists, and passes anything else, including a zero long or float.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA{
	public class RequiredAttribute : ValidateAttribute
	{

		public override bool Validate (object value,  string path)
		{
			if (value == null)
				return false;
			if (value is string)
				return (value as string).Length > 0;
			if (value is Int32)
				return (Int32)value != 0;
            if (value is Array)
                return (value as Array).Length > 0;
            if (value is System.Collections.IList)
                return (value as System.Collections.IList).Count > 0;
			return true;
		}

		public override string LastErrorStr ()
		{
			return "本项不可为0、null、空串、空数组";
		}

	}
}
