/*
 * Fills each static field of a type, found by metadata token, with a delegate for a method found
 * from that field's own token; the static constructor sets ManifestModule, which BindProxyFields
 * needs first.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Common.Res.Runtime;

namespace Common.Res.Internal
{
	internal class DelegateProxyBinder
	{
		internal static Module ManifestModule;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BindProxyFields(int typemdt)
		{
			// 0x2000000 is the TypeDef token prefix, so typemdt is a row number: 5 resolves
			// 0x2000005.
			Type type = ManifestModule.ResolveType(0x2000000 + typemdt);
			foreach (var fieldInfo in type.GetFields())
			{
				// The method token is the field token plus 0x6000000.
				var methodInfo = (MethodInfo)ManifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);
				// The resolved type is also the delegate type, and the null target means each
				// field is static.
				fieldInfo.SetValue(null, (MulticastDelegate)Delegate.CreateDelegate(type, methodInfo));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DelegateProxyBinder()
		{
			ResourceAnchor.Initialize();
			ManifestModule = Type.GetTypeFromHandle(MetadataTokenResolver.GetTypeHandle(0x2000005)).Assembly.ManifestModule;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateProxyBinder()
		{
			ResourceAnchor.Initialize();
		}

		internal delegate void ObjectHandler(object o);
	}
}
