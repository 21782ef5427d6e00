using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Prirodor.Logic.Implementations")]
