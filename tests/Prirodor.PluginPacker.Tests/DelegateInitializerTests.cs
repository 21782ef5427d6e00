using System;
using System.Reflection;
using System.Reflection.Emit;
using Xunit;

namespace Prirodor.PluginPacker.Tests
{
    // InitializeDelegates sets each public static delegate field of a type to the method whose
    // row number is the field's, here in a module made with one field and one method.
    public class DelegateInitializerTests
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
            Type initializer = Assembly.Load("Prirodor.PluginPacker").GetType("Prirodor.PluginPacker.Internals.DelegateInitializer");

            initializer.GetField("TargetModule", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, type.Module);
            initializer.GetMethod("InitializeDelegates", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { type.MetadataToken & 0x00FFFFFF });

            Assert.Equal("Target", ((Delegate)type.GetField("Proxy").GetValue(null)).Method.Name);
        }
    }
}
