using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Mono.Cecil;
using Xunit;

namespace Prirodor.Tests
{
    public class LicenceCheckTests
    {
        // App.Main runs LicenseManager.Validate(typeof(App)). App derives from the WPF
        // Application, which Mono cannot load, so the provider App names is read with Cecil and
        // put on a type made here; Validate then runs the same provider the same way.
        [Fact]
        public void ProviderThatAppMainUsesRefusesWithoutLicence()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prirodor.exe");
            var app = ModuleDefinition.ReadModule(exe).GetType("Prirodor.App");
            var attribute = app.CustomAttributes.Single(a => a.AttributeType.FullName == typeof(LicenseProviderAttribute).FullName);
            var providerName = ((TypeReference)attribute.ConstructorArguments[0].Value).FullName;
            var provider = Assembly.LoadFrom(exe).GetType(providerName, true);

            var type = AppDomain.CurrentDomain
                .DefineDynamicAssembly(new AssemblyName("LicensedSubject"), AssemblyBuilderAccess.Run)
                .DefineDynamicModule("LicensedSubject")
                .DefineType("LicensedSubject", System.Reflection.TypeAttributes.Public);
            type.SetCustomAttribute(new CustomAttributeBuilder(
                typeof(LicenseProviderAttribute).GetConstructor(new[] { typeof(Type) }), new object[] { provider }));
            var subject = type.CreateType();

            Assert.Equal("LicenseProtection.ProtectionLicenseProvider", providerName);
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(subject));
        }
    }
}
