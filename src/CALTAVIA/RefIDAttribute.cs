/*
 * Checks that a field's value, or each element of an array, list or dictionary values, is a key in
 * the Config dictionary chosen by dict. LastErrorStr names the table and the last id checked.
 */
using System;
using System.Linq;

namespace CALTAVIA
{
	public class RefIDAttribute: RelValidateAttribute {
		public Type dict=null;/*必须是 IObjectDictionary 字段从Config中读取*/
		public bool ignoreZero=true;/*是否忽略值为0的id*/
		public object[] ignoreIds=null;/*需要忽略的id*/
        private object lastId;

		public override bool Validate (object value, object other, string path)
		{
			// No dict means no check; a dict with no matching Config dictionary throws instead of
			// failing.
			if (dict==null) {
				return true;
			}
			var d=Config.GetObjectDictForType(dict);
			if (d==null) {
				throw new Exception("无法在Config表得到目标字典"+dict.ToString()+"请联系相关程序，修改表结构");
			}
			return ValidateUtils.CheckElements(value,(o)=>ValidateElement(o,d));
		}

		private bool ValidateElement(object item,IObjectDictionary dictionary){
			// Set first, so it holds the failing id when CheckElements stops.
			lastId = item;
			if (item is int) {
				var intID=(int)item;
				if (ignoreZero && intID==0) {
					return true;
				}
			}
			// Contains uses object equality, so a boxed int 5 matches an int 5 entry but not a
			// long 5.
			if (ignoreIds!=null && ignoreIds.Contains(item))
				return true;
			return dictionary.ContainsObjectKey(item);
		}

		public override string LastErrorStr() {
			var field=Config.GetDictFieldForType(dict);
			if(field==null)
				return string.Format("配置表{0}不存在",dict.Name);
			var attr=TypeUtil.GetAttribute<FFDataAttribute>(field);
			if(attr!=null) {
				return string.Format("在  {0}.xml表中找不到 {1}={2}", field.Name,attr.key, lastId.ToString());
			}
			return string.Format("在综合表{0}[{1}]中找不到 id={2}", field.Name,dict.Name, lastId);
		}
	}
}
