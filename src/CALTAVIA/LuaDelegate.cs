/*
 * Wraps a C# delegate so that each call first offers the work to a Lua hook on a target object,
 * named after the delegate's method. The C# body runs only when the hook does not report that it
 * handled the call. The LuaFixDelegateVoid family asks CallLuaReturnBoolean, where true means
 * handled. The LuaFixDelegate family asks CallLua and reads a handled flag and an optional result
 * from the returned array. Variants that take arguments keep one argument array per instance and
 * refill it on every call, and Dispose clears the target and delegate so later calls do nothing or
 * return default.
 */
namespace CALTAVIA
{
	public class LuaFixDelegateVoid
	{
		public delegate void CSharpImpl();

		CSharpImpl _impl = null;
		object _target = null;

		public LuaFixDelegateVoid(object target, CSharpImpl impl)
		{
			this._impl = impl;
			this._target = target;
		}

		public void Call()
		{
			// A null target or delegate, including after Dispose, skips both the Lua hook and the
			// C# body.
			if (_target == null || _impl == null)
			{
				return ;
			}
			// The hook is found by _impl.Method.Name, so the delegate's method name is the
			// contract with Lua. A true result means Lua took over and the C# body is skipped.
			bool ret = _target.CallLuaReturnBoolean(_impl.Method.Name);

			if( ret )
			{
				return;
			}
			_impl();
		}

		public void Dispose()
		{
			_impl = null;
			_target = null;
		}

	}

	public class LuaFixDelegateVoid<T1>
	{
		public delegate void CSharpImpl( T1 args );

		CSharpImpl _impl = null;
		object _target = null;

		/// <summary>
		/// Allocated on the first call and reused afterward, sized to the argument count. Each slot
		/// keeps the object left from the previous call.
		/// </summary>
		object[] _args = null;

		public LuaFixDelegateVoid(object target, CSharpImpl impl)
		{
			this._impl = impl;
			this._target = target;
		}

		public void Call( T1 args ) 
		{
			if (_target == null || _impl == null)
			{
				return;
			}

			if ( _args == null )
			{
				_args = new object[1];
			}

			// SetParam receives the slot's previous object along with the new argument. Its return
			// value is stored back in the slot before the array goes to Lua.
			_args[0] = LuaFunctionParam<T1>.SetParam( _args[0], args );

			bool ret = _target.CallLuaReturnBoolean(_impl.Method.Name, _args);

			if (ret)
			{
				return;
			}

			// Reached only when the hook returned false.
			_impl(args);
		}

		public void Dispose()
		{
			_impl = null;
			_target = null;
		}
	}

	public class LuaFixDelegateVoid<T1, T2>
	{
		public delegate void CSharpImpl( T1 arg1, T2 arg2 );

		CSharpImpl _impl = null;
		object _target = null;

		object[] _args = null;

		public LuaFixDelegateVoid(object target, CSharpImpl impl)
		{
			this._impl = impl;
			this._target = target;
		}

		public void Call( T1 arg1, T2 arg2 )
		{
			if (_target == null || _impl == null)
			{
				return;
			}

			if ( _args == null )
			{
				_args = new object[2];
			}
			
			// Slots map to arguments by position, so Lua sees arg1 in slot 0 and arg2 in slot 1.
			_args[0] = LuaFunctionParam<T1>.SetParam( _args[0], arg1 );
			_args[1] = LuaFunctionParam<T2>.SetParam( _args[1], arg2 );
			
			bool ret = _target.CallLuaReturnBoolean(_impl.Method.Name, _args);
			
			if (ret)
			{
				return;
			}

			_impl(arg1, arg2);
		}

		public void Dispose()
		{
			_impl = null;
			_target = null;
		}
	}

	public class LuaFixDelegateVoid<T1, T2, T3>
	{
		public delegate void CSharpImpl( T1 arg1, T2 arg2, T3 arg3 );
		
		CSharpImpl _impl = null;
		object _target = null;

		object[] _args = null;
		
		public LuaFixDelegateVoid(object target, CSharpImpl impl)
		{
			this._impl = impl;
			this._target = target;
		}
		
		public void Call( T1 arg1, T2 arg2, T3 arg3 )
		{
			if (_target == null || _impl == null)
			{
				return;
			}

			if ( _args == null )
			{
				_args = new object[3];
			}
			
			_args[0] = LuaFunctionParam<T1>.SetParam( _args[0], arg1 );
			_args[1] = LuaFunctionParam<T2>.SetParam( _args[1], arg2 );
			_args[2] = LuaFunctionParam<T3>.SetParam( _args[2], arg3 );
			
			bool ret = _target.CallLuaReturnBoolean(_impl.Method.Name, _args);
			
			if (ret)
			{
				return;
			}

			_impl(arg1, arg2, arg3);
		}

		public void Dispose()
		{
			_impl = null;
			_target = null;
		}
	}

	public class LuaFixDelegateVoid<T1, T2, T3, T4>
	{
		public delegate void CSharpImpl( T1 arg1, T2 arg2, T3 arg3, T4 arg4 );
		
		CSharpImpl _impl = null;
		object _target = null;
		
		object[] _args = null;
		
		public LuaFixDelegateVoid(object target, CSharpImpl impl)
		{
			this._impl = impl;
			this._target = target;
		}
		
		public void Call( T1 arg1, T2 arg2, T3 arg3, T4 arg4 )
		{
			if (_target == null || _impl == null)
			{
				return;
			}
			
			if ( _args == null )
			{
				_args = new object[4];
			}
			
			_args[0] = LuaFunctionParam<T1>.SetParam( _args[0], arg1 );
			_args[1] = LuaFunctionParam<T2>.SetParam( _args[1], arg2 );
			_args[2] = LuaFunctionParam<T3>.SetParam( _args[2], arg3 );
			_args[3] = LuaFunctionParam<T4>.SetParam( _args[3], arg4 );
			
			bool ret = _target.CallLuaReturnBoolean(_impl.Method.Name, _args);
			
			if (ret)
			{
				return;
			}

			_impl( arg1, arg2, arg3, arg4 );
		}

		public void Dispose()
		{
			_impl = null;
			_target = null;
		}
	}



	/// <summary>
	/// Return-value variant. CallLua yields an object array whose first element is the handled
	/// flag.
	/// </summary>
	public class LuaFixDelegate<R>
	{
		public delegate R CSharpImpl();
		
		CSharpImpl _impl = null;
		object _target = null;
		
		public LuaFixDelegate(object target, CSharpImpl impl)
		{
			this._impl = impl;
			this._target = target;
		}
		
		public R Call()
		{
			if (_target == null || _impl == null)
			{
				return default(R);
			}
			// A non-null result must start with a boxed bool.
			object[] values = _target.CallLua(_impl.Method.Name);
			
			// When the flag is true, the second element is cast to R, or default(R) comes back if
			// only the flag was returned. For R = int, {true} gives 0 and {true, 5} gives 5.
			if(values != null && (bool)values[0])
			{
				return values.Length>1?((R)values[1]):default(R);
			}   
			
			// A null result or a false flag falls back to the C# body.
			return _impl();
		}

		public void Dispose()
		{
			_impl = null;
			_target = null;
		}
	}

	public class LuaFixDelegate<R, T1>
	{
		public delegate R CSharpImpl( T1 args );
		
		CSharpImpl _impl = null;
		object _target = null;

		object[] _args = null;
		
		public LuaFixDelegate(object target, CSharpImpl impl)
		{
			this._impl = impl;
			this._target = target;
		}

		public R Call( T1 args ) 
		{
			if (_target == null || _impl == null)
			{
				return default(R);
			}
			
			if ( _args == null )
			{
				_args = new object[1];
			}
			
			_args[0] = LuaFunctionParam<T1>.SetParam( _args[0], args );
			
			// Uses the same result layout as the parameterless form: the flag first, then the
			// optional value.
			object[] values = _target.CallLua(_impl.Method.Name, _args);

			if (values != null && (bool)values[0])
			{
				return values.Length>1?((R)values[1]):default(R);
			}

			return _impl(args);
		}
		
		/// <summary>
		/// Only the target and delegate are cleared here; _args stays allocated.
		/// </summary>
		public void Dispose()
		{
			_impl = null;
			_target = null;
		}
	}

	public class LuaFixDelegate<R, T1, T2>
	{
		public delegate R CSharpImpl( T1 arg1, T2 arg2 );
		
		CSharpImpl _impl = null;
		object _target = null;
		
		object[] _args = null;
		
		public LuaFixDelegate(object target, CSharpImpl impl)
		{
			this._impl = impl;
			this._target = target;
		}
		
		public R Call( T1 arg1, T2 arg2 )
		{
			if (_target == null || _impl == null)
			{
				return default(R);
			}
			
			if ( _args == null )
			{
				_args = new object[2];
			}
			
			_args[0] = LuaFunctionParam<T1>.SetParam( _args[0], arg1 );
			_args[1] = LuaFunctionParam<T2>.SetParam( _args[1], arg2 );
			
			object[] values = _target.CallLua(_impl.Method.Name, _args);
			
			if (values != null && (bool)values[0])
			{
				return values.Length>1?((R)values[1]):default(R);
			}
			
			return _impl(arg1, arg2);
		}
		
		public void Dispose()
		{
			_impl = null;
			_target = null;
		}
	}

	public class LuaFixDelegate<R, T1, T2, T3>
	{
		public delegate R CSharpImpl( T1 arg1, T2 arg2, T3 arg3 );
		
		CSharpImpl _impl = null;
		object _target = null;
		
		object[] _args = null;
		
		public LuaFixDelegate(object target, CSharpImpl impl)
		{
			this._impl = impl;
			this._target = target;
		}
		
		public R Call( T1 arg1, T2 arg2, T3 arg3 )
		{
			if (_target == null || _impl == null)
			{
				return default(R);
			}
			
			if ( _args == null )
			{
				_args = new object[3];
			}
			
			_args[0] = LuaFunctionParam<T1>.SetParam( _args[0], arg1 );
			_args[1] = LuaFunctionParam<T2>.SetParam( _args[1], arg2 );
			_args[2] = LuaFunctionParam<T3>.SetParam( _args[2], arg3 );
			
			object[] values = _target.CallLua(_impl.Method.Name, _args);
			
			if (values != null && (bool)values[0])
			{
				return values.Length>1?((R)values[1]):default(R);
			}
			
			return _impl(arg1, arg2, arg3);
		}
		
		public void Dispose()
		{
			_impl = null;
			_target = null;
		}
	}


	public class LuaFixDelegate<R, T1, T2, T3, T4>
	{
		public delegate R CSharpImpl( T1 arg1, T2 arg2, T3 arg3, T4 arg4 );
		
		CSharpImpl _impl = null;
		object _target = null;
		
		object[] _args = null;
		
		public LuaFixDelegate(object target, CSharpImpl impl)
		{
			this._impl = impl;
			this._target = target;
		}
		
		public R Call( T1 arg1, T2 arg2, T3 arg3, T4 arg4 )
		{
			if (_target == null || _impl == null)
			{
				return default(R);
			}
			
			if ( _args == null )
			{
				_args = new object[4];
			}
			
			_args[0] = LuaFunctionParam<T1>.SetParam( _args[0], arg1 );
			_args[1] = LuaFunctionParam<T2>.SetParam( _args[1], arg2 );
			_args[2] = LuaFunctionParam<T3>.SetParam( _args[2], arg3 );
			_args[3] = LuaFunctionParam<T4>.SetParam( _args[3], arg4 );
			
			object[] values = _target.CallLua(_impl.Method.Name, _args);
			
			if (values != null && (bool)values[0])
			{
				return values.Length>1?((R)values[1]):default(R);
			}
			
			return _impl(arg1, arg2, arg3, arg4);
		}
		
		public void Dispose()
		{
			_impl = null;
			_target = null;
		}
	}
}
