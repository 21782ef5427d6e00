using System.Runtime.CompilerServices;

// Internal helpers of the analysis (AnalysisHelper.GetTexts, TagText) are called by the
// processors of Prirodor.Logic.Implementations.
[assembly: InternalsVisibleTo("Prirodor.Logic.Implementations")]
[assembly: InternalsVisibleTo("Prirodor.Libraries.Tests")]
