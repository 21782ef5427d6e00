using System;
using System.Runtime.CompilerServices;

namespace Common
{
    /// <summary>
    /// This attribute carries a major.minor version number.
    /// </summary>
    public class VersionAttribute : Attribute
    {
        /// <summary>
        /// Exposes the value built once in the constructor; the field is readonly, so the version
        /// never changes after the attribute is created.
        /// </summary>
        public Version Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.version; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VersionAttribute"/> class.
        /// </summary>
        /// <param name="major">The major version number.</param>
        /// <param name="minor">The minor version number.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VersionAttribute(int major, int minor)
        {
            // System.Version throws when major or minor is negative, so such arguments fail here.
            this.version = new Version(major, minor);
        }
        
        private readonly Version version;
    }
}
