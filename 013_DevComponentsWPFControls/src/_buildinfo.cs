using System.Reflection;


[assembly: AssemblyVersion("7.9.0.33")]
