/*
 * Wraps an optional callback taking a validator, a path and a value. Invoke skips a null callback,
 * and ResValidateAttribute calls it before each check.
 */
using System;

namespace CALTAVIA{
	
	public class ResAction{
		private Action<ValidateAttribute,string,object> mAction;
		
		public ResAction(Action<ValidateAttribute,string,object> action){
			mAction=action;
		}

		public void Invoke(ValidateAttribute attribute,string path,object value){
			if (mAction!=null)
				mAction(attribute,path,value);
		}
	}

}
