using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Prirodor.Logic.Implementations")]
[assembly: InternalsVisibleTo("Prirodor.UI")]
[assembly: InternalsVisibleTo("Prirodor")]
