using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Prirodor.PluginPacker.Internals {
    internal class DelegateInitializer {
        internal static System.Reflection.Module TargetModule;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDelegates(int typemdt) {
            // In ECMA-335 metadata, 0x02 in the top byte marks a TypeDef token, so this adds that
            // prefix to the row number.
            Type type = TargetModule.ResolveType(0x2000000 + typemdt);
            foreach (FieldInfo info in type.GetFields()) {
                // A field's row number with the 0x06 MethodDef prefix selects the method bound to
                // that field.
                MethodInfo method = (MethodInfo)TargetModule.ResolveMethod((info.MetadataToken & 0x00FFFFFF) + 0x6000000);
                info.SetValue(null, Delegate.CreateDelegate(info.FieldType, method));
            }
        }

        internal delegate void ObjectHandler(object o);

        static DelegateInitializer() {
            TargetModule = typeof(DelegateInitializer).Assembly.ManifestModule;
        }

    }
}
