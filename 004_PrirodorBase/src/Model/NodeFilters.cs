/*
 * Flags, so values combine bitwise; None is 0.
 */
using System;

namespace Prirodor.Base.Model
{
    [Flags]
    public enum NodeFilters
    {
        None = 0,
        NotEmpty = 0x1,
        Favorite = 0x2,
    }
}
