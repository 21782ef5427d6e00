using System;
using System.Reflection;
using System.Reflection.Emit;
using ProxyRuntime;
using Xunit;

namespace Prirodor.Logic.Tests
{
    // BindProxyDelegates sets each public static delegate field of a type to the method whose
    // row number is the field's, here in a module made with one field and one method.
    public class DelegateBinderTests
    {
        [Fact]
        public void FieldIsBoundToTheMethodOfItsRow()
        {
            ModuleBuilder module = AppDomain.CurrentDomain
                .DefineDynamicAssembly(new AssemblyName("Proxies"), AssemblyBuilderAccess.Run).DefineDynamicModule("Proxies");
            TypeBuilder builder = module.DefineType("Proxies", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            builder.DefineField("Proxy", typeof(Action<object>), FieldAttributes.Public | FieldAttributes.Static);
            builder.DefineMethod("Target", MethodAttributes.Public | MethodAttributes.Static, null, new[] { typeof(object) })
                .GetILGenerator().Emit(OpCodes.Ret);
            Type type = builder.CreateType();

            DelegateBinder.resolvedModule = type.Module;
            DelegateBinder.BindProxyDelegates(type.MetadataToken & 0x00FFFFFF);

            Assert.Equal("Target", ((Delegate)type.GetField("Proxy").GetValue(null)).Method.Name);
        }
    }
}
