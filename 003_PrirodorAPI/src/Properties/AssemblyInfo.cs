using System.Runtime.CompilerServices;

// The host parts build export properties, plug-in contexts and download attributes through
// the internal members of the API.
[assembly: InternalsVisibleTo("Prirodor.Base")]
[assembly: InternalsVisibleTo("Prirodor.Libraries")]
[assembly: InternalsVisibleTo("Prirodor.Logic.Implementations")]
[assembly: InternalsVisibleTo("Prirodor.UI")]
[assembly: InternalsVisibleTo("Prirodor.API.Tests")]
