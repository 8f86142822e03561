/*
 * Exposes C# and Unity types to a tolua Lua state one small step at a time rather than all at
 * once. Each Update call advances the shared counter Update_n and runs one step. Steps 1 to 18
 * register UnityEngine wrapper groups through BindUnity1, and step 19 runs BindUnity2, which
 * builds nested namespaces, registers delegate factories and queues preload openers. Later steps
 * register one game wrapper group each through Bind. parserEnd reports when the sequence is over
 * and sets the counter to -1 so that Update stops. The private int methods are native Lua
 * callbacks: the factories turn a Lua function into a typed C# delegate, and the LuaOpen_ methods
 * register one Unity type on demand.
 */
using LuaInterface;

public static class SandyLuaBinder
{
	private static int Bind_n = 0;

	/// <summary>
	/// Lua-callable factory that BindUnity2 registers as UIEventListener.BaseEvtDelegate. It wraps
	/// a Lua function, and optionally a table used as its self, in a
	/// UIEventListener.BaseEvtDelegate and pushes that delegate back to Lua. MonoPInvokeCallback
	/// marks the method so native Lua code can call it on ahead-of-time compiled platforms. As with
	/// any lua_CFunction, the int result is the number of values left on the stack for the caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UIEventListener_BaseEvtDelegate(System.IntPtr L)
	{
		try
		{
			// The argument count picks the form. A Lua call Factory(fn) gives count 1, and
			// Factory(fn, tbl) gives count 2. Arguments after the second are never read.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Both forms read index 1 through CheckLuaFunction, which does the type check for the
			// function argument before any delegate is built.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			// With one argument the delegate is bound to the function alone, with no self table
			// attached.
			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.BaseEvtDelegate>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				// With two or more arguments, index 2 is checked as a table and passed to Create
				// with the function, so the delegate is tied to that table as well.
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.BaseEvtDelegate>.Create(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			// Both branches push exactly one value, the new delegate, so 1 is the count Lua
			// receives.
			return 1;
		}
		catch (System.Exception e)
		{
			// Any C# exception from the checks or from delegate creation goes to toluaL_exception,
			// which reports it to Lua instead of letting it cross the native boundary. Its return
			// value becomes this callback's result.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Follows the same one-or-two-argument rules as UIEventListener_BaseEvtDelegate and produces a
	/// UIEventListener.BaseEvtDelegateInt. BindUnity2 registers it as
	/// UIEventListener.BaseEvtDelegateInt.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UIEventListener_BaseEvtDelegateInt(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			// For example, a Lua call with (fn, self) gives count 2 and takes the else branch,
			// which binds both values.
			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.BaseEvtDelegateInt>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.BaseEvtDelegateInt>.Create(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a UIEventListener.PointerEvtDelegate from a Lua function and an optional self table.
	/// Like the other UIEventListener factories, it goes straight through
	/// DelegateTraits&lt;T&gt;.Create for its fixed delegate type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UIEventListener_PointerEvtDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.PointerEvtDelegate>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.PointerEvtDelegate>.Create(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a UIEventListener.AxisEvtDelegate, with the same argument handling as the other
	/// UIEventListener factories. Lua reaches it as UIEventListener.AxisEvtDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UIEventListener_AxisEvtDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.AxisEvtDelegate>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.AxisEvtDelegate>.Create(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

    /// <summary>
    /// This is the first factory that goes through DelegateFactory.CreateDelegate with a runtime
    /// Type instead of the generic DelegateTraits&lt;T&gt;. Argument checks, branches and error
    /// handling are unchanged. Lua reaches it as UnityEngine.Events.UnityAction.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_Events_UnityAction(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a UnityEngine.Camera.CameraCallback delegate and is registered under
    /// UnityEngine.Camera as CameraCallback. Called with one argument it binds only the function,
    /// with two it also binds the table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_Camera_CameraCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Camera.CameraCallback), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Camera.CameraCallback), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a UnityEngine.Application.AdvertisingIdentifierCallback delegate and is exposed
    /// under UnityEngine.Application.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_Application_AdvertisingIdentifierCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a UnityEngine.Application.LogCallback delegate and sits next to
    /// AdvertisingIdentifierCallback in the UnityEngine.Application table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_Application_LogCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LogCallback), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LogCallback), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a UnityEngine.AudioClip.PCMReaderCallback delegate and is exposed under
    /// UnityEngine.AudioClip.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_AudioClip_PCMReaderCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMReaderCallback), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMReaderCallback), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a UnityEngine.AudioClip.PCMSetPositionCallback delegate, also exposed under
    /// UnityEngine.AudioClip.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_AudioClip_PCMSetPositionCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a UnityEngine.RectTransform.ReapplyDrivenProperties delegate and is registered in
    /// the UnityEngine.RectTransform table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_RectTransform_ReapplyDrivenProperties(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a DG.Tweening.TweenCallback delegate and is registered directly in the DG.Tweening
    /// table next to the tweening wrappers.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DG_Tweening_TweenCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.TweenCallback), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.TweenCallback), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a parameterless System.Action delegate and is exposed as System.Action.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a System.Predicate&lt;int&gt; delegate and is exposed under the name Predicate_int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Predicate_int(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(System.Predicate<int>), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(System.Predicate<int>), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a System.Action&lt;int&gt; delegate and is exposed under the name Action_int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_int(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<int>), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<int>), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a System.Comparison&lt;int&gt; delegate and is exposed under the name
    /// Comparison_int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Comparison_int(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(System.Comparison<int>), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(System.Comparison<int>), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a SandyEvent.EventCallback delegate, using the same argument checks, branches and
    /// error handling as the factories above.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SandyEvent_EventCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(SandyEvent.EventCallback), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(SandyEvent.EventCallback), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

    /// <summary>
    /// Produces a TimerData.setFunction delegate from a Lua function and an optional self table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TimerData_setFunction(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(TimerData.setFunction), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(TimerData.setFunction), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Produces a ResTempData.DataCallback delegate from a Lua function and an optional self table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResTempData_DataCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(ResTempData.DataCallback), arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = DelegateFactory.CreateDelegate(typeof(ResTempData.DataCallback), arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

    /// <summary>
    /// Preload opener for UnityEngine.MeshRenderer, queued by AddPreLoad in BindUnity2. It
    /// registers the MeshRenderer wrapper only when Lua first loads that name, not during the
    /// stepped Update sequence. It opens UnityEngine as a pre-module, registers the wrapper, looks
    /// up the type's metatable reference and passes it to EndPreModule.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_MeshRenderer(System.IntPtr L)
	{
		try
		{
			// The LuaState is recovered from the raw pointer because the wrapper Register methods
			// take a LuaState, not the pointer.
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			// BeginPreModule and EndPreModule must bracket Register so that the wrapper lands
			// inside the UnityEngine table.
			state.BeginPreModule("UnityEngine");
			UnityEngine_MeshRendererWrap.Register(state);
			// The reference is read after Register, so it refers to the metatable that Register
			// set up for this type.
			int preRef = state.GetMetaReference(typeof(UnityEngine.MeshRenderer));
			state.EndPreModule(L, preRef);
			// Returns 1 so that one stack value goes back to the loader that triggered this
			// opener.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Preload opener for UnityEngine.ParticleSystem. It follows the same pre-module sequence as
    /// the MeshRenderer opener: begin, register, fetch the metatable reference, end.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_ParticleSystem(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_ParticleSystemWrap.Register(state);
			int preRef = state.GetMetaReference(typeof(UnityEngine.ParticleSystem));
			state.EndPreModule(L, preRef);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Preload opener for UnityEngine.MeshCollider, run only when Lua requests that name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_MeshCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_MeshColliderWrap.Register(state);
			int preRef = state.GetMetaReference(typeof(UnityEngine.MeshCollider));
			state.EndPreModule(L, preRef);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Preload opener for UnityEngine.CapsuleCollider, using the same pre-module sequence.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_CapsuleCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_CapsuleColliderWrap.Register(state);
			int preRef = state.GetMetaReference(typeof(UnityEngine.CapsuleCollider));
			state.EndPreModule(L, preRef);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Preload opener for UnityEngine.Animation.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_Animation(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_AnimationWrap.Register(state);
			int preRef = state.GetMetaReference(typeof(UnityEngine.Animation));
			state.EndPreModule(L, preRef);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Preload opener for UnityEngine.AnimationClip.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_AnimationClip(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_AnimationClipWrap.Register(state);
			int preRef = state.GetMetaReference(typeof(UnityEngine.AnimationClip));
			state.EndPreModule(L, preRef);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Preload opener for UnityEngine.AnimationState.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_AnimationState(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_AnimationStateWrap.Register(state);
			int preRef = state.GetMetaReference(typeof(UnityEngine.AnimationState));
			state.EndPreModule(L, preRef);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Preload opener for UnityEngine.BlendWeights. It still calls GetMetaReference with that type,
    /// like the openers for component types.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_BlendWeights(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_BlendWeightsWrap.Register(state);
			int preRef = state.GetMetaReference(typeof(UnityEngine.BlendWeights));
			state.EndPreModule(L, preRef);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Preload opener for UnityEngine.RenderTexture.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_RenderTexture(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_RenderTextureWrap.Register(state);
			int preRef = state.GetMetaReference(typeof(UnityEngine.RenderTexture));
			state.EndPreModule(L, preRef);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    /// <summary>
    /// Preload opener for UnityEngine.Rigidbody, the last of the preload entries queued in
    /// BindUnity2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_Rigidbody(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_RigidbodyWrap.Register(state);
			int preRef = state.GetMetaReference(typeof(UnityEngine.Rigidbody));
			state.EndPreModule(L, preRef);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Advances the stepped registration by one step per call. Update_n starts at 0 and is
	/// incremented before use, so the first call is step 1. Calls 1 to 18 run BindUnity1 with n 1
	/// to 18, call 19 runs BindUnity2, and call 20 runs Bind(L, 20), and so on. Each step opens and
	/// closes its own module scope, so no module stays open between calls.
	/// </summary>
	public static void Update(LuaInterface.LuaState L)
	{
		// -1 is the finished state set by parserEnd. From then on Update returns at once, however
		// often it is called.
		if(Update_n < 0)
		{
			return;
		}
		Update_n++;
		// The step number is passed through so that BindUnity1 can choose its group.
		if(Update_n <= 18)
		{
			BindUnity1(L,Update_n);
			return;
		}
		// Step 19 is the single BindUnity2 pass, which needs no number.
		if(Update_n == 19)
		{
			BindUnity2(L);
			return;
		}



		// Every step from 20 on goes to Bind. Bind has groups only for 20 to 59, so steps 60 and
		// 61 just open and close an empty global module and record a timing label.
		Bind(L, Update_n);
	}

	/// <summary>
	/// Reports whether the stepped registration has finished. Once Update_n is above 60, it is
	/// latched to -1. This makes this method keep returning true and makes Update return early. For
	/// example, with the counter at 61 the call sets -1 and returns true, and with it at 45 the
	/// result is false.
	/// </summary>
	public static bool parserEnd()
	{
		if(Update_n > 60)
		{
			Update_n = -1;
			return true;
		}
		// The counter was already latched by an earlier call.
		if(Update_n == -1)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Registers one group of game-side wrappers into the global Lua namespace, chosen by n from 20
	/// to 59. Any other n registers nothing. The branches form one if-else chain, so at most one
	/// group runs per call. The branch order is the order in which Lua gains these names across
	/// successive Update calls.
	/// </summary>
	public static void Bind(LuaInterface.LuaState L, int n)
	{
		// Paired with WatchFun.stop at the end, which gets a label made from "LuaBinder" and n.
		// For step 27 the label is "LuaBinder27".
		WatchFun.start();

		// A null name opens the global table, so these wrappers register at the top level rather
		// than under a namespace.
		L.BeginModule(null);
		if(n == 20)
		{
			LuaInterface_DebuggerWrap.Register(L);
			ToolUtilsWrap.Register(L);
			SandyGameCacheWrap.Register(L);
			SandyEventWrap.Register(L);
			SandyLuaUtilWrap.Register(L);
			SandySocketSendDataProxyWrap.Register(L);
			ReceiveSocketDataMediatorWrap.Register(L);
		}
		else if(n == 21)
		{
			CameraCurveWrap.Register(L);
			ModelCurveWrap.Register(L);
			RalreLinComponentWrap.Register(L);
			SandyTweenBaseWrap.Register(L);
			SandyHBoxWrap.Register(L);
			SandyPanelWrap.Register(L);
			SandyVBoxWrap.Register(L);
			SandyButtonWrap.Register(L);
			SandyComboBoxWrap.Register(L);
		}
		else if(n == 22)
		{
			SandyInputWrap.Register(L);
			SandyMenuWrap.Register(L);
			SandyMenuItemWrap.Register(L);
			SandyMotionWrap.Register(L);
			SandyProgressBarWrap.Register(L);
			SandyTabbarBtnWrap.Register(L);
			SandyScrollViewWrap.Register(L);
			SandyTextAreaWrap.Register(L);
			SandyAccordionCellWrap.Register(L);
		}
		else if(n == 23)
		{
			SandyTweenScaleWrap.Register(L);
			SandyTweenWidthWrap.Register(L);
			SandyTweenHeightWrap.Register(L);
			SandyTweenFillAmountWrap.Register(L);
			SandyTweenRotationWrap.Register(L);
			SandyTweenTextNumberWrap.Register(L);
		}
		else if(n == 24)
		{
			SandySearchWrap.Register(L);
			SandyFadeoutTextWrap.Register(L);
			SandyHTabbarWrap.Register(L);
			SandyVTabbarWrap.Register(L);
			SandyCheckBoxWrap.Register(L);
			Sandy3DEffectInUICompWrap.Register(L);
			SandySceneLoaderWrap.Register(L);
			SandyTweenNumberWrap.Register(L);
		}
		else if(n == 25)
		{
			SandyGameCacheDataWrap.Register(L);
			SandyPopupCellWrap.Register(L);
			GameObjectProxyWrap.Register(L);
			MouseScaleWrap.Register(L);
			SmoothCameraWrap.Register(L);
			SandyTweenShakeWrap.Register(L);
			DepthOfFieldWrap.Register(L);
			SandyCommandWrap.Register(L);
			PatchesVOWrap.Register(L);
		}
		else if(n == 26)
		{
			SandyCameraWrap.Register(L);
			MouseOrbitWrap.Register(L);
			SandyUIRootWrap.Register(L);
			SandyTableScrollWrap.Register(L);
			UIRadarWrap.Register(L);
			SandyLuaUnityWrap.Register(L);
			DisposeDataWrap.Register(L);
			StringUtilsWrap.Register(L);
		}
		else if(n == 27)
		{
			SandyMonoBehaviourWrap.Register(L);
			RealTimeVoiceWrap.Register(L);
			SpriteMeshMaskWrap.Register(L);
		}
		else if(n == 28)
		{
			SandyCoreWrap.Register(L);
			SandyComponentWrap.Register(L);
			PkgCrcQueueItemWrap.Register(L);
		}
		else if(n == 29)
		{
			SandyLuaIOWrap.Register(L);
			BundleGroupLoaderWrap.Register(L);
			DownloadFileProxyWrap.Register(L);
		}
		else if(n == 30)
		{
			SandyImageWrap.Register(L);
			SandyTextWrap.Register(L);
			SandyRoleMaterialWrap.Register(L);
			GameSaveDataWrap.Register(L);
		}
		else if(n == 31)
		{
			SandyChatTextAreaWrap.Register(L);
			SandyChatTextItemWrap.Register(L);
			SandyChatTextAreaScrollWrap.Register(L);
			SandyChatTextItemScrollWrap.Register(L);
			SandyAssetLoaderWrap.Register(L);
		}
		else if(n == 32)
		{
			SandyDOTweenTextWrap.Register(L);
			SandyDOTweenPathWrap.Register(L);
			SandyDOTweenBezier2DWrap.Register(L);
			SandyImageFrameWrap.Register(L);
			SandyUIToolsWrap.Register(L);
			CompGroupWrap.Register(L);
			SandyPageBarWrap.Register(L);
		}
		else if(n == 33)
		{
			SandyHBoxScrollWrap.Register(L);
			SandyModelRotationWrap.Register(L);
			SandyAccordionWrap.Register(L);
			SandySoundWrap.Register(L);
			SandyPopupwinWrap.Register(L);
			ServerCodeProxyWrap.Register(L);
			SandyDebugWrap.Register(L);
		}
		else if(n == 34)
		{
			ModelInfoEditorWrap.Register(L);
			EffectInfoEditorWrap.Register(L);
			PrefabLightmapDataWrap.Register(L);
			SandySocketReceiveDataProxyWrap.Register(L);
			SceneAssetsWrap.Register(L);
			SkyAssetsWrap.Register(L);
		}
		else if(n == 35)
		{
			SandyChatTextAreaBaseWrap.Register(L);
			SandyTextImgItemBaseWrap.Register(L);
			SandyDOTweenBaseWrap.Register(L);
			SandyScrollContainerBaseHWrap.Register(L);
			SandyShowCompBaseWrap.Register(L);
		}
		else if(n == 36)
		{
			ByteArrayWrap.Register(L);
			VersionListVOWrap.Register(L);
			uploadingPhotoWrap.Register(L);
		}
		else if(n == 37)
		{
			SandyContainerComponentWrap.Register(L);
			GameMainWrap.Register(L);
			UIAtlasWrap.Register(L);
		}
		else if(n == 38)
		{
			SandyItemRenderWrap.Register(L);
			SandyDragComponentWrap.Register(L);
			SandyScrollContainerBaseVWrap.Register(L);
			SandyScrollContainerBaseWrap.Register(L);
			SandyChatTextItemBaseWrap.Register(L);
			SandyTextImgAreaBaseWrap.Register(L);
		}
		else if(n == 39)
		{
			SandyTimeUtilsWrap.Register(L);
			SandyMathUtilsWrap.Register(L);
			WriteLogWrap.Register(L);
		}
		else if(n == 40)
		{
			RalreLinMonoBehaviourWrap.Register(L);
			UpdateVerControlWrap.Register(L);
			SandyVideoPlayerWrap.Register(L);
		}
		else if(n == 41)
		{
			VersionControlWrap.Register(L);
			SandySocketManagerWrap.Register(L);
			GameuiPanelWrap.Register(L);
			GameVideoPlayerWrap.Register(L);
		}
		else if(n == 42)
		{
			UGUIstatisticsWrap.Register(L);
			SandyLoaderPKGWrap.Register(L);
			BundleGroupLoaderTaskWrap.Register(L);
		}
		else if(n == 43)
		{
			SandyThemeManagerWrap.Register(L);
			tailorWrap.Register(L);
		}
		else if(n == 44)
		{
			SandyIOWrap.Register(L);
			UpdateVerFileWrap.Register(L);
		}
		else if(n == 45)
		{
			CameraShakeWrap.Register(L);
			UGUIstatisticsItem2Wrap.Register(L);
		}
		else if(n == 46)
		{
			SandyVBoxScrollWrap.Register(L);
			SandyTextListWrap.Register(L);
			SandyToggleAssImageWrap.Register(L);
			SandyToggleButtonWrap.Register(L);
			SandyVideoWrap.Register(L);
		}
		else if(n == 47)
		{
			SandyDOTweenMoveWrap.Register(L);
			SandyDOTweenQueueWrap.Register(L);
			SandyDOTweenRotationWrap.Register(L);
			SandyDOTweenScaleWrap.Register(L);
			SandyDOTweenShakeWrap.Register(L);
		}
		else if(n == 48)
		{
			SandyGridWrap.Register(L);
			SandyGridScrollWrap.Register(L);
			SandyTweenBezier2DWrap.Register(L);
			SandyFloatTipWrap.Register(L);
			SandyMotion_boneWrap.Register(L);
		}
		else if(n == 49)
		{
			SandyLoaderWrap.Register(L);
			SandyTweenAlphaWrap.Register(L);
			SandyTweenMoveWrap.Register(L);
			SandyTweenRectTransformWrap.Register(L);
		}
		else if(n == 50)
		{
			SandyServicesWrap.Register(L);
			SandyHttpWrap.Register(L);
			SandyHttp2Wrap.Register(L);
		}
		else if(n == 51)
		{
			MouseBaseWrap.Register(L);
			PostEffectsBaseWrap.Register(L);
			SandyGameWrap.Register(L);
			SandyBaseLuaWrap.Register(L);
			HEffectBillboardWrap.Register(L);
		}
		else if(n == 52)
		{
			LaterDisposeCompWrap.Register(L);
			SDKWrap.Register(L);
			LoginSuccVOWrap.Register(L);
		}
		else if(n == 53)
		{
			DynamicBoneWrap.Register(L);
			ResTempDataWrap.Register(L);
		}
		else if(n == 54)
		{
			ResManagerWrap.Register(L);
			GCWrap.Register(L);
		}
		else if(n == 55)
		{
			ResLoadSceneWrap.Register(L);
			ResLoadAssetBundleWrap.Register(L);
		}
		else if(n == 56)
		{
			ResDataWrap.Register(L);
			SandyTextLinkWrap.Register(L);
		}
		else if(n == 57)
		{
			UISpriteAnimationWrap.Register(L);
			ShaderManagerWrap.Register(L);
		}
		else if(n == 58)
		{
			EventDelegateWrap.Register(L);
			UIEventListenerWrap.Register(L);
		}
		else if(n == 59)
		{
			SandyRoleShadowWrap.Register(L);
			SandyShadowCompWrap.Register(L);
			SandySceneRenderManagerWrap.Register(L);
		}

		// Closes the global module opened above. Begin and End must stay balanced even when no
		// branch matched.
		L.EndModule();
		WatchFun.stop("LuaBinder" + n);
	}
	
	/// <summary>
	/// Registers one group of UnityEngine wrappers, chosen by n from 1 to 18, using the same
	/// if-else pattern as Bind. The difference is that two modules are opened, the global table and
	/// then UnityEngine, so wrappers here land in the UnityEngine table. Two EndModule calls then
	/// close them in reverse order.
	/// </summary>
	public static void BindUnity1(LuaInterface.LuaState L, int n)
	{
		WatchFun.start();

		L.BeginModule(null);
		// Nested inside the global module, so each Register call below adds its type to the
		// UnityEngine table.
		L.BeginModule ("UnityEngine");

		if(n == 1)
		{
			UnityEngine_UI_RawImageWrap.Register(L);
			UnityEngine_UI_ImageWrap.Register(L);
			UnityEngine_UI_MaskableGraphicWrap.Register(L);
			UnityEngine_UI_GraphicWrap.Register(L);
			UnityEngine_UI_TextWrap.Register(L);
		}
		else if(n == 2)
		{
			UnityEngine_ApplicationWrap.Register(L);
			UnityEngine_UI_InputFieldWrap.Register(L);
			UnityEngine_AssetBundleRequestWrap.Register(L);
		}
		else if(n == 3)
		{
			UnityEngine_AudioClipWrap.Register(L);
			UnityEngine_AssetBundleWrap.Register(L);
			UnityEngine_AsyncOperationWrap.Register(L);
			UnityEngine_SleepTimeoutWrap.Register(L);
			UnityEngine_SystemInfoWrap.Register(L);
		}
		else if(n == 4)
		{
			UnityEngine_ComponentWrap.Register(L);
			UnityEngine_ThreadPriorityWrap.Register(L);
			UnityEngine_PlayerPrefsWrap.Register(L);
			UnityEngine_BehaviourWrap.Register(L);
			UnityEngine_MonoBehaviourWrap.Register(L);
		}
		else if(n == 5)
		{
			UnityEngine_RectTransformWrap.Register(L);
			UnityEngine_RandomWrap.Register(L);
			UnityEngine_ResourcesWrap.Register(L);
			UnityEngine_AnimationBlendModeWrap.Register(L);
			UnityEngine_QueueModeWrap.Register(L);
			UnityEngine_PlayModeWrap.Register(L);
		}
		else if(n == 6)
		{
			UnityEngine_RendererWrap.Register(L);
			UnityEngine_WWWWrap.Register(L);
			UnityEngine_AvatarWrap.Register(L);
			UnityEngine_ScreenWrap.Register(L);
			UnityEngine_CameraClearFlagsWrap.Register(L);
		}
		else if(n == 7)
		{
			UnityEngine_SkinnedMeshRendererWrap.Register(L);
			UnityEngine_SpaceWrap.Register(L);
			UnityEngine_AnimatorStateInfoWrap.Register(L);
			UnityEngine_AnimatorControllerParameterWrap.Register(L);
			UnityEngine_RuntimeAnimatorControllerWrap.Register(L);
			UnityEngine_UI_ButtonWrap.Register(L);
		}
		else if(n == 8)
		{
			UnityEngine_ColliderWrap.Register(L);
			UnityEngine_TimeWrap.Register(L);
			UnityEngine_TextureWrap.Register(L);
			UnityEngine_Texture2DWrap.Register(L);
			UnityEngine_RectWrap.Register(L);
		}
		else if(n == 9)
		{
			UnityEngine_TextAnchorWrap.Register(L);
			UnityEngine_AnimatorWrap.Register(L);
			UnityEngine_UI_CanvasScalerWrap.Register(L);
			UnityEngine_RenderModeWrap.Register(L);
		}
		else if(n == 10)
		{
			UnityEngine_MaterialWrap.Register(L);
			UnityEngine_QualitySettingsWrap.Register(L);
			UnityEngine_UI_DropdownWrap.Register(L);
			UnityEngine_ResourceRequestWrap.Register(L);
		}
		else if(n == 11)
		{
			UnityEngine_TransformWrap.Register(L);
			UnityEngine_UI_ToggleWrap.Register(L);
			UnityEngine_Networking_UnityWebRequestWrap.Register(L);
			UnityEngine_UI_SelectableWrap.Register(L);
		}
		else if(n == 12)
		{
			UnityEngine_KeyCodeWrap.Register(L);
			UnityEngine_CameraWrap.Register(L);
			UnityEngine_CanvasWrap.Register(L);
			UnityEngine_UI_ScrollRectWrap.Register(L);
			UnityEngine_EventSystems_BaseRaycasterWrap.Register(L);
			UnityEngine_UI_GraphicRaycasterWrap.Register(L);
		}
		else if(n == 13)
		{
			UnityEngine_WrapModeWrap.Register(L);
			UnityEngine_RenderSettingsWrap.Register(L);
			UnityEngine_TextAssetWrap.Register(L);
			UnityEngine_SkyboxWrap.Register(L);
			UnityEngine_TrackedReferenceWrap.Register(L);
		}
		else if(n == 14)
		{
			UnityEngine_SpriteWrap.Register(L);
			UnityEngine_UI_SliderWrap.Register(L);
			UnityEngine_UI_ShadowWrap.Register(L);
			UnityEngine_CanvasRendererWrap.Register(L);
		}
		else if(n == 15)
		{
			UnityEngine_GameObjectWrap.Register(L);
			UnityEngine_UI_ScrollbarWrap.Register(L);
			UnityEngine_AssetBundleCreateRequestWrap.Register(L);
			UnityEngine_WWWFormWrap.Register(L);
			UnityEngine_Networking_DownloadHandlerWrap.Register(L);
		}
		else if(n == 16)
		{
			UnityEngine_ShaderWrap.Register(L);
			UnityEngine_HorizontalWrapModeWrap.Register(L);
			UnityEngine_LineRendererWrap.Register(L);
			UnityEngine_TrailRendererWrap.Register(L);
		}
		else if(n == 17)
		{
			UnityEngine_InputWrap.Register(L);
			UnityEngine_UI_InputField_ContentTypeWrap.Register(L);
			UnityEngine_VerticalWrapModeWrap.Register(L);
			UnityEngine_UI_OutlineWrap.Register(L);
			UnityEngine_UI_Slider_DirectionWrap.Register(L);
		}
		else if(n == 18)
		{
			UnityEngine_AudioSourceWrap.Register(L);
			UnityEngine_UI_ContentSizeFitterWrap.Register(L);
			UnityEngine_UI_ContentSizeFitter_FitModeWrap.Register(L);
			UnityEngine_FontStyleWrap.Register(L);

		}

		// The first EndModule closes UnityEngine and the second closes the global module. Removing
		// either would leave the nesting unbalanced for later steps.
		L.EndModule();
		L.EndModule();
		// Uses the same label format as Bind, but the numbers never overlap: this method sees 1 to
		// 18 and Bind sees 20 and up.
		WatchFun.stop("LuaBinder" + n);
	}

	/// <summary>
	/// Builds the rest of the namespace tree by hand, registers delegate factories with RegFunction
	/// and queues lazy openers with AddPreLoad. Each BeginModule descends one level from the module
	/// currently open, and each EndModule returns to its parent. An extra or missing EndModule
	/// would put every later registration in the wrong table.
	/// </summary>
	public static void BindUnity2(LuaInterface.LuaState L)
	{

		WatchFun.start();

		L.BeginModule(null);
		// Opened from the global level and closed at once, so it sits beside UnityEngine rather
		// than inside it.
		L.BeginModule("RenderHeads.Media.AVProVideo");
		RenderHeads_Media_AVProVideo_MediaPlayerWrap.Register(L);
		L.EndModule();
		// UnityEngine stays open until the EndModule after RectTransform. Rendering, UI,
		// Experimental, EventSystems, Events, Camera, Application, AudioClip and RectTransform all
		// nest under it.
		L.BeginModule ("UnityEngine");
		UnityEngine_DebugWrap.Register(L);		

		L.BeginModule("Rendering");
		UnityEngine_Rendering_ShadowCastingModeWrap.Register(L);
		L.EndModule();		
		// UI is opened and closed in this step with nothing registered inside it.
		L.BeginModule("UI");		
		L.EndModule();
		// Two levels deep, so DirectorPlayer lands in UnityEngine.Experimental.Director. Two
		// EndModule calls then climb back to UnityEngine.
		L.BeginModule("Experimental");
		L.BeginModule("Director");
		UnityEngine_Experimental_Director_DirectorPlayerWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.BeginModule("EventSystems");
		UnityEngine_EventSystems_UIBehaviourWrap.Register(L);
		UnityEngine_EventSystems_EventTriggerWrap.Register(L);
		L.EndModule();
		L.BeginModule("Events");
		// RegFunction places a factory in the current module. Lua calls
		// UnityEngine.Events.UnityAction(fn), or the same with (fn, self), to get a UnityAction
		// delegate.
		L.RegFunction("UnityAction", UnityEngine_Events_UnityAction);
		L.EndModule();
		// Camera, Application, AudioClip and RectTransform are opened here only as sub-tables that
		// hold the factories for those classes' nested delegate types.
		L.BeginModule("Camera");
		L.RegFunction("CameraCallback", UnityEngine_Camera_CameraCallback);
		L.EndModule();
		L.BeginModule("Application");
		L.RegFunction("AdvertisingIdentifierCallback", UnityEngine_Application_AdvertisingIdentifierCallback);
		L.RegFunction("LogCallback", UnityEngine_Application_LogCallback);
		L.EndModule();
		L.BeginModule("AudioClip");
		L.RegFunction("PCMReaderCallback", UnityEngine_AudioClip_PCMReaderCallback);
		L.RegFunction("PCMSetPositionCallback", UnityEngine_AudioClip_PCMSetPositionCallback);
		L.EndModule();
		L.BeginModule("RectTransform");
		L.RegFunction("ReapplyDrivenProperties", UnityEngine_RectTransform_ReapplyDrivenProperties);
		L.EndModule();
		// Closes UnityEngine, so DG below is opened from the global level.
		L.EndModule();
		L.BeginModule("DG");
		// Inside DG.Tweening, the wrappers and the TweenCallback factory share one table, and Core
		// is nested one level further down.
		L.BeginModule("Tweening");
		DG_Tweening_DOTweenWrap.Register(L);
		DG_Tweening_DOTweenAnimationWrap.Register(L);
		DG_Tweening_EaseWrap.Register(L);
		L.RegFunction("TweenCallback", DG_Tweening_TweenCallback);
		L.BeginModule("Core");
		DG_Tweening_Core_ABSAnimationComponentWrap.Register(L);
		// These three EndModule calls close Core, Tweening and DG, in that order.
		L.EndModule();
		L.EndModule();
		L.EndModule();
		L.BeginModule("ModelInfoEditor");
		ModelInfoEditor_animInfoWrap.Register(L);
		ModelInfoEditor_ModelInfoWrap.Register(L);
		L.EndModule();
		// This table holds both the event data wrappers and the four UIEventListener factories
		// defined at the top of this class.
		L.BeginModule("UIEventListener");
		UnityEngine_EventSystems_BaseEventDataWrap.Register(L);
		UnityEngine_EventSystems_PointerEventDataWrap.Register(L);
		UnityEngine_EventSystems_AxisEventDataWrap.Register(L);
		L.RegFunction("BaseEvtDelegate", UIEventListener_BaseEvtDelegate);
		L.RegFunction("BaseEvtDelegateInt", UIEventListener_BaseEvtDelegateInt);
		L.RegFunction("PointerEvtDelegate", UIEventListener_PointerEvtDelegate);
		L.RegFunction("AxisEvtDelegate", UIEventListener_AxisEvtDelegate);
		L.EndModule();
		// Closed generic types are exposed with underscore names such as Predicate_int, so Lua
		// reaches them with plain dot syntax, as in System.Predicate_int(fn).
		L.BeginModule("System");
		L.RegFunction("Action", System_Action);
		L.RegFunction("Predicate_int", System_Predicate_int);
		L.RegFunction("Action_int", System_Action_int);
		L.RegFunction("Comparison_int", System_Comparison_int);
		L.EndModule();
		// Closes the global module opened at the start of this method.
		L.EndModule();
		// Preload entries are added between BeginPreLoad and EndPreLoad. Each pairs a dotted name
		// with its LuaOpen_ callback and C# type, so these Unity types are wrapped only when Lua
		// first requires them.
		L.BeginPreLoad();
		L.AddPreLoad("UnityEngine.MeshRenderer", LuaOpen_UnityEngine_MeshRenderer, typeof(UnityEngine.MeshRenderer));
		L.AddPreLoad("UnityEngine.ParticleSystem", LuaOpen_UnityEngine_ParticleSystem, typeof(UnityEngine.ParticleSystem));
		L.AddPreLoad("UnityEngine.MeshCollider", LuaOpen_UnityEngine_MeshCollider, typeof(UnityEngine.MeshCollider));
		L.AddPreLoad("UnityEngine.CapsuleCollider", LuaOpen_UnityEngine_CapsuleCollider, typeof(UnityEngine.CapsuleCollider));
		L.AddPreLoad("UnityEngine.Animation", LuaOpen_UnityEngine_Animation, typeof(UnityEngine.Animation));
		L.AddPreLoad("UnityEngine.AnimationClip", LuaOpen_UnityEngine_AnimationClip, typeof(UnityEngine.AnimationClip));
		L.AddPreLoad("UnityEngine.AnimationState", LuaOpen_UnityEngine_AnimationState, typeof(UnityEngine.AnimationState));
		L.AddPreLoad("UnityEngine.BlendWeights", LuaOpen_UnityEngine_BlendWeights, typeof(UnityEngine.BlendWeights));
		L.AddPreLoad("UnityEngine.RenderTexture", LuaOpen_UnityEngine_RenderTexture, typeof(UnityEngine.RenderTexture));
		L.AddPreLoad("UnityEngine.Rigidbody", LuaOpen_UnityEngine_Rigidbody, typeof(UnityEngine.Rigidbody));
		L.EndPreLoad();


		// Uses a fixed label, unlike the numbered labels of the other steps.
		WatchFun.stop("SandyLuaBinder2");

	}

	/// <summary>
	/// Step counter shared by Update and parserEnd. It is 0 before the first step, holds the last
	/// step number after each Update, and becomes -1 once parserEnd finds it above 60. Because it
	/// is static, there is one sequence per process, not one per LuaState.
	/// </summary>
	private static int Update_n = 0;
}
