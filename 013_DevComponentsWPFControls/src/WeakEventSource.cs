using System;
using System.Collections.Generic;
using System.Reflection.Emit;

namespace DevComponents.WPF.Controls
{
	// Similar to WeakEventManager, except that it doesn't need
	// separate typed logic for each event that you want to raise
	// and it raises in reverse order so that you don't have to worry
	// about modifying the collection while raising the event.
	//
	// To create a new kind of weak event, you just need to define
	// the delegate that should be used to receive notification,
	// and then use an instance of WeakEventSouce<ThatDelegateType>
	// to store and raise the event.
	//
	public sealed class WeakEventSource<TDelegate> where TDelegate : class
	{
		#region Schema Validation and Dynamic Method Generation

		/// <summary>
		/// Built once per closed TDelegate type; the first parameter is the WeakEventSource
		/// instance, followed by the delegate's own parameters, so it can be bound as an
		/// open-instance target.
		/// </summary>
		private static readonly DynamicMethod _RaiseMethod;

		// Verifies that TDelegate is a delegate type and builds
		// a dynamic method for raising an event using it.
		static WeakEventSource()
		{
			// A non-delegate TDelegate fails here, inside the static constructor, so every later
			// use of this closed type throws TypeInitializationException.
			if (!typeof (TDelegate).IsSubclassOf(typeof (Delegate)))
			{
				throw new InvalidOperationException("TDelegate must derive from System.Delegate.");
			}

			// Build a dynamic method that will be used to raise the event.
			// Specifying the owner as WeakEventSource<TDelegate> allows
			// the dynamic method to have access to private members of
			// WeakEventSource<TDelegate>, which makes ours a lot simpler.
			var invokeMethod = typeof (TDelegate).GetMethod("Invoke");
			var parameters = invokeMethod.GetParameters();
			// One extra slot for the instance argument: a delegate with parameters (object,
			// EventArgs) gives arguments {WeakEventSource<TDelegate>, object, EventArgs}.
			var arguments = new Type[parameters.Length + 1];
			arguments[0] = typeof(WeakEventSource<TDelegate>);

			for (int i = 0; i < parameters.Length; ++i)
			{
				arguments[i + 1] = parameters[i].ParameterType;
			}

			_RaiseMethod = new DynamicMethod(
				"Raise",
				invokeMethod.ReturnType,
				arguments,
				typeof(WeakEventSource<TDelegate>));

			var il = _RaiseMethod.GetILGenerator();

			// This is all basically complex way of writing the following code.
			//
			//   var handlerCount = _Handlers.Count;
			//   for (int i = handlerCount - 1; i >= 0; --i)
			//   {
			//       _Handlers[i].InvokeHandler(...);
			//   }
			//
			// Source code at the following URL was used as a reference:
			// http://source.winehq.org/source/dlls/mscoree/tests/ildasm.il#161

			// .locals init ([0] class [mscorlib]System.Collections.Generic.List`1<!0> liveHandlers,
			il.DeclareLocal(typeof(List<TDelegate>));

			// [1] int32 handlerCount)
			il.DeclareLocal(typeof(Int32));

			// When the return type isn't void, we need a local to store the return value.
			if (invokeMethod.ReturnType != typeof(void))
			{
				// [2] !xyz returnValue)
				il.DeclareLocal(invokeMethod.ReturnType);

				// I have only seen Stfld used when the return type is a ValueType and
				// always preceeded by some IL code for each type that I have seen, but this
				// should work ok for all return types, since I can't find an equivalent for
				// the ldind instruction that needs to be used with Stfld or Ldfld when dealing
				// with ValueTypes.
				if (invokeMethod.ReturnType.IsClass)
				{
					il.Emit(OpCodes.Ldnull);
					il.Emit(OpCodes.Stloc_2); // initial value for returnValue is null for class types
				}
				else
				{
					il.Emit(OpCodes.Ldloca_S, (byte)2);
					il.Emit(OpCodes.Initobj, invokeMethod.ReturnType); // initial value for returnValue is zero for value types
				}
			}


			// .locals init ([0] class [mscorlib]System.Collections.Generic.List`1<!0> liveHandlers,
			//              [1] int32 handlerCount,
			//              [2] !xyz returnType)

			// var liveHandlers = this.GetLiveHandlersReverseOrder();
			il.Emit(OpCodes.Ldarg_0);
			// Dead handlers are pruned under the lock inside this call; the loop then runs on the
			// returned copy, so subscribing or unsubscribing from inside a handler does not
			// disturb the raise.
			il.Emit(OpCodes.Call, typeof(WeakEventSource<TDelegate>).GetMethod("GetLiveHandlersReverseOrder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
			il.Emit(OpCodes.Stloc_0); // liveHandlers

			// var handlerCount = liveHandlers.Count;
			il.Emit(OpCodes.Ldloc_0); //leavers
			il.Emit(OpCodes.Callvirt, typeof(List<TDelegate>).GetMethod("get_Count"));
			// Local 1 starts at Count - 1, the last index; with no live handlers it is -1 and the
			// first compare skips the loop.
			il.Emit(OpCodes.Ldc_I4_1);
			il.Emit(OpCodes.Sub);
			il.Emit(OpCodes.Stloc_1); // handlerCount

			Label forEachCompare = il.DefineLabel();

			//     for (int i = handlerCount - 1; i >= 0; --i)
			il.Emit(OpCodes.Br_S, forEachCompare); //   clt


			// .locals init ([0] class [mscorlib]System.Collections.Generic.List`1<!0> liveHandlers,
			//              [1] int32 handlerCount,
			//              [2] !xyz returnType)

			// Start of the for loop.
			Label forEachStart = il.DefineLabel();
			il.MarkLabel(forEachStart);


			//        liveHandlers[handlerCount]
			//        handlerCount = handlerCount - 1
			il.Emit(OpCodes.Ldloc_0); //leavers
			// The copy is already in reverse subscription order, so walking it from its last index
			// down to 0 calls handlers in their subscription order.
			il.Emit(OpCodes.Ldloc_1); //   handlerCount
			il.Emit(OpCodes.Callvirt, typeof(List<TDelegate>).GetMethod("get_Item")); //   get_Item (the indexer)

			// Next push the arguments expected by the event handler. The event handler
			// dynamic method always gets object sender as the first argument, then
			// passes on the rest of the arguments.
			for (int i = 1; i < arguments.Length; ++i)
			{
				// Argument slots are shifted by one because slot 0 holds the source instance;
				// by-ref parameters already hold a reference, which is passed on so callees can write back.
				il.Emit(OpCodes.Ldarg_S, (byte)i);
			}

			// Invoke the event.
			il.Emit(OpCodes.Callvirt, typeof (TDelegate).GetMethod("Invoke")); //   Invoke

			// Stow the return value from the event handler so that
			// after the for loop, the return value would be returned.
			if (invokeMethod.ReturnType != typeof (void))
			{
				// Each handler overwrites the stored value, so the value returned is the one from
				// the last handler invoked; with no handlers it is null or the zeroed default.
				il.Emit(OpCodes.Stloc_2);
			}


			il.Emit(OpCodes.Ldloc_1); //   handlerCount
			il.Emit(OpCodes.Ldc_I4_1); //   1
			il.Emit(OpCodes.Sub); //   sub
			il.Emit(OpCodes.Stloc_1);  //   handlerCount = result (sub pushed to stack)


			//     for (int i = handlerCount - 1 - 1; i >= 0; --i)
			//                    ^-- this part
			il.MarkLabel(forEachCompare);
			il.Emit(OpCodes.Ldloc_1); //handlerCount
			il.Emit(OpCodes.Ldc_I4_0); //0
			// Loops while the index is >= 0, so index 0 is included.
			il.Emit(OpCodes.Bge_S, forEachStart); //   clt


			// This is the same as constructing the array and then returning
			// it, per the C# compiler, so I feel okay about this.
			if (invokeMethod.ReturnType != typeof (void))
			{
				il.Emit(OpCodes.Ldloc_2);
			}

			il.Emit(OpCodes.Ret);
		}

		#endregion

		/// <summary>
		/// Access is guarded by locking this list; raising prunes dead entries as a side effect.
		/// </summary>
		private readonly List<WeakDelegate<TDelegate>> _Handlers =
			new List<WeakDelegate<TDelegate>>();

		public WeakEventSource()
		{
			// Even though it has to go through reflection anyway, CreateDelegate
			// allows it to compile to a faster invocation by avoiding some
			// array shifting.
			Raise = (TDelegate)(object)_RaiseMethod.CreateDelegate(typeof (TDelegate), this);
		}

		/// <summary>
		/// Use as an interface to raise the event.
		/// </summary>
		/// <example>eventSource.Raise(...);</example>
		public TDelegate Raise { get; private set; }

		/// <summary>
		/// A null handler is ignored. Adding the same handler twice gives two entries, and it is
		/// called twice.
		/// </summary>
		public void Subscribe(TDelegate addend)
		{
			if (addend == null)
			{
				return;
			}

			lock (_Handlers)
			{
				_Handlers.Add(new WeakDelegate<TDelegate>(addend));
			}
		}

		/// <summary>
		/// Only one matching entry is removed per call, starting from the newest; dead entries
		/// passed before the match are removed too.
		/// </summary>
		public void Unsubscribe(TDelegate subtrahend)
		{
			if (subtrahend == null)
			{
				return;
			}

			lock (_Handlers)
			{
				for (int i = _Handlers.Count - 1; i >= 0; --i)
				{
					var handler = _Handlers[i].GetIfAlive();
					if (handler == null)
					{
						// Remove other dead handlers found.
						_Handlers.RemoveAt(i);
					}
					else if (handler.Equals(subtrahend))
					{
						// Stop searching once we remove the first matching item.
						_Handlers.RemoveAt(i);
						return;
					}
				}
			}
		}

		// Returns a list of just the live handlers
		// with the list ordered in reverse order of
		// how they were subscribed.
		private List<TDelegate> GetLiveHandlersReverseOrder()
		{
			// Capacity is read before taking the lock; it is only a sizing hint, so a stale count
			// just affects allocation.
			var liveHandlers = new List<TDelegate>(_Handlers.Count);

			lock (_Handlers)
			{
				for (int i = _Handlers.Count - 1; i >= 0; --i)
				{
					var handler = _Handlers[i].GetIfAlive();
					if (handler == null)
					{
						_Handlers.RemoveAt(i);
					}
					else
					{
						liveHandlers.Add(handler);
					}
				}
			}

			return liveHandlers;
		}
	}
}
