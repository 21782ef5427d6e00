using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;

namespace ProxyRuntime
{
	internal class DelegateBinder
	{
        internal delegate void ObjectCallback(object o);

        internal static Module resolvedModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindProxyDelegates(int typemdt)
        {
            // Adding 0x02000000 turns the row number into a TypeDef token, so 5 becomes
            // 0x02000005.
            Type type = resolvedModule.ResolveType(0x02000000 + typemdt);
            foreach (FieldInfo field in type.GetFields())
            {
                // Each field's row number is reused as a MethodDef row, so field and method order
                // must stay aligned.
                MethodInfo method = (MethodInfo)resolvedModule.ResolveMethod((field.MetadataToken & 0x00FFFFFF) + 0x06000000);
                // Fields are static; the method must match the field's delegate type, or
                // CreateDelegate throws.
                field.SetValue(null, Delegate.CreateDelegate(field.FieldType, method));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateBinder()
		{
			cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.JDCPMDPGOJLCCBAHKKIFDNEEKBEGIAEIDFEE();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateBinder()
		{
			cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.JDCPMDPGOJLCCBAHKKIFDNEEKBEGIAEIDFEE();
            // Must be set before BindProxyDelegates runs, since that method resolves tokens only
            // from this module.
            resolvedModule = typeof(DelegateBinder).Assembly.ManifestModule;
		}
	}
}
