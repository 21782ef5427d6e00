using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;

namespace Prirodor.Tests
{
    // Reads AppBootstrapper.RegisterServices from the built Prirodor.exe without loading it: the
    // method names MainWindow, which Mono cannot load (no PresentationFramework).
    public class CompositionRootTests
    {
        sealed class Registration
        {
            public TypeReference Service;
            public List<TypeReference> Implementations = new List<TypeReference>();
            public bool ReadyMade;
            public bool Collection;
        }

        static ModuleDefinition ReadProgram()
        {
            var directory = AppDomain.CurrentDomain.BaseDirectory;
            var resolver = new DefaultAssemblyResolver();
            resolver.AddSearchDirectory(directory);
            return ModuleDefinition.ReadModule(Path.Combine(directory, "Prirodor.exe"), new ReaderParameters { AssemblyResolver = resolver });
        }

        static List<Registration> ReadRegistrations(ModuleDefinition module)
        {
            var method = module.GetType("Prirodor.AppBootstrapper").Methods.Single(m => m.Name == "RegisterServices");
            var registrations = new List<Registration>();
            var tokens = new List<TypeReference>();
            foreach (var instruction in method.Body.Instructions)
            {
                if (instruction.OpCode == OpCodes.Ldtoken && instruction.Operand is TypeReference token)
                {
                    tokens.Add(token);
                    continue;
                }
                if (!(instruction.Operand is MethodReference called) || called.DeclaringType.FullName != "SimpleInjector.Container" || !called.Name.StartsWith("Register"))
                {
                    continue;
                }

                var registration = new Registration();
                var generic = called as GenericInstanceMethod;
                if (generic == null)
                {
                    // Register(Type service, Type implementation, Lifestyle)
                    registration.Service = tokens[tokens.Count - 2];
                    registration.Implementations.Add(tokens[tokens.Count - 1]);
                }
                else if (called.Name == "RegisterCollection")
                {
                    registration.Service = generic.GenericArguments[0];
                    registration.Implementations.AddRange(tokens);
                    registration.Collection = true;
                }
                else if (called.Name == "RegisterSingleton" && generic.GenericArguments.Count == 1)
                {
                    // An object built before the container, handed in ready-made.
                    registration.Service = generic.GenericArguments[0];
                    registration.ReadyMade = true;
                }
                else
                {
                    registration.Service = generic.GenericArguments[0];
                    registration.Implementations.Add(generic.GenericArguments[generic.GenericArguments.Count - 1]);
                }
                registrations.Add(registration);
                tokens.Clear();
            }
            return registrations;
        }

        static string Key(TypeReference type)
        {
            // A closed generic is served by the registration of its open form.
            return type is GenericInstanceType instance ? instance.ElementType.FullName : type.FullName;
        }

        [Fact]
        public void EveryRegisteredClassExistsAndEveryConstructorParameterIsRegistered()
        {
            var module = ReadProgram();
            var registrations = ReadRegistrations(module);
            Assert.NotEmpty(registrations);

            var services = new HashSet<string>(registrations.Where(r => !r.Collection).Select(r => Key(r.Service)));
            // The container hands itself to a class that takes it (TaskWorkerFactory).
            services.Add("SimpleInjector.Container");
            var collections = new HashSet<string>(registrations.Where(r => r.Collection).Select(r => Key(r.Service)));
            var problems = new List<string>();

            foreach (var registration in registrations)
            {
                foreach (var implementation in registration.Implementations)
                {
                    var type = implementation.Resolve();
                    if (type == null || !type.IsClass || type.IsAbstract)
                    {
                        problems.Add(implementation.FullName + ": no such class");
                        continue;
                    }

                    var constructors = type.Methods.Where(m => m.IsConstructor && !m.IsStatic && m.IsPublic).ToList();
                    if (constructors.Count != 1)
                    {
                        problems.Add(type.FullName + ": " + constructors.Count + " public constructors");
                        continue;
                    }

                    foreach (var parameter in constructors[0].Parameters)
                    {
                        var parameterType = parameter.ParameterType;
                        var instance = parameterType as GenericInstanceType;
                        bool resolvable = instance != null && instance.ElementType.FullName == "System.Collections.Generic.IEnumerable`1"
                            ? collections.Contains(Key(instance.GenericArguments[0]))
                            : services.Contains(Key(parameterType));
                        if (!resolvable)
                        {
                            problems.Add(type.FullName + "(" + parameterType.FullName + " " + parameter.Name + "): not registered");
                        }
                    }
                }
            }

            Assert.True(problems.Count == 0, string.Join(Environment.NewLine, problems));
        }
    }
}
