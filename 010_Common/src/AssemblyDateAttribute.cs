/*
 * Assembly-level attribute that records a calendar date with no time of day, read back through
 * Date.
 */
using System;
using System.Runtime.CompilerServices;

namespace Common
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblyDateAttribute : Attribute
    {
        private readonly DateTime _date;
        public DateTime Date
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _date;}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyDateAttribute(int year, int month, int day)
        {
            // An invalid combination such as month 13 makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            _date = new DateTime(year, month, day);
        }
    }
}
