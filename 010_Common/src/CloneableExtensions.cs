namespace Common
{
    using Common;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Extensions to cloneable
    /// </summary>
    public static class CloneableExtensions
    {
        /// <summary>
        /// Clone collection
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="data">Data</param>
        /// <returns>Clone collection</returns>
        public static T[] Clone<T>(this IEnumerable<T> data)
            where T : ICloneable<T>
        {
            if (data is null)
                throw new ArgumentNullException(Properties.Resources.ArgumentEmpty);

            // ToArray forces every Clone call to run immediately, so later changes to the source
            // do not affect the result; a null item throws NullReferenceException.
            return data.Select(item => item.Clone()).ToArray();
        }
    }
}
