/*
 * Attribute that lists the warning codes a constraint only partly affects, validated and then
 * stored in ascending order as WarningCode values.
 */
#region Using

using Common;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

#endregion

namespace Prirodor.Libraries.Warnings
{
    public sealed class PartlyAffectedWarningsAttribute : Attribute
    {
        #region Fields

        private readonly WarningCode[] _warningCodes;

        #endregion

        #region Properties

        public WarningCode[] WarningCodes => _warningCodes;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PartlyAffectedWarningsAttribute" /> class.
        /// </summary>
        /// <param name="warningCodes">The warning codes partly affected by the constraint.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PartlyAffectedWarningsAttribute(params int[] warningCodes)
        {
            // An empty list is rejected here, so WarningCodes always has at least one item.
            if (warningCodes.Length == 0)
            {
                throw new ArgumentEmptyException("At least one warning code item should be provided!");
            }
            // Distinct().Count() differs from Length exactly when a value repeats; for (3, 7, 3)
            // it is 2 against 3, and the constructor throws.
            if (warningCodes.Distinct().Count() != warningCodes.Length)
            {
                throw new ArgumentException("The list of the warning codes could not contain duplicated items!");
            }

            // Sorting is done on the raw integers before the cast, so (9, 2, 5) is stored as codes
            // 2, 5 and 9.
            _warningCodes = warningCodes.OrderBy(i => i).Select(i => (WarningCode)i).ToArray();
        }

        #endregion
    }
}
