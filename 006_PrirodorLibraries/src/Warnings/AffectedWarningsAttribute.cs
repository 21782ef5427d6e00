#region Using

using Common;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

#endregion

namespace Prirodor.Libraries.Warnings
{
    /// <summary>
    /// Marks which warnings a feature switches off: either an explicit list of codes or all
    /// warnings, never both.
    /// </summary>
    public sealed class AffectedWarningsAttribute : Attribute
    {
        #region Fields

        private readonly WarningCode[] _warningCodes;
        private readonly bool _allWarnings;

        #endregion

        #region Properties

        public WarningCode[] WarningCodes => _warningCodes;

        public bool AllWarnings => _allWarnings;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AffectedWarningsAttribute"/> class.
        /// </summary>
        /// <param name="warningCodes">The warning codes affected by the constraint.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AffectedWarningsAttribute(params int[] warningCodes)
        {
            // Duplicates are rejected so every code appears once; an empty list passes this check
            // and yields no codes.
            if (warningCodes.Distinct().Count() != warningCodes.Length)
            {
                throw new ArgumentException("The list of the warning codes could not contain duplicated items!");
            }
            // Codes are stored sorted ascending, so the order in the attribute usage does not
            // matter.
            _warningCodes = warningCodes.OrderBy(i => i).Select(i => (WarningCode)i).ToArray();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AffectedWarningsAttribute"/> class.
        /// </summary>
        /// <param name="allWarnings">if set to <c>true</c> [all warnings].</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AffectedWarningsAttribute(bool allWarnings)
        {
            // Only true is accepted; false throws, so AllWarnings is set only through this
            // constructor.
            if (!allWarnings)
            {
                throw new ArgumentException("The allWarnings should be always true!");
            }

            _allWarnings = true;
            // An empty array rather than null, so callers can enumerate WarningCodes without a
            // null check.
            _warningCodes = new WarningCode[0];
        }

        #endregion
    }
}
