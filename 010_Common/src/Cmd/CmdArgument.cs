using System.Runtime.CompilerServices;

namespace Common.Cmd
{
    /// <summary>
    /// Represents an argument used when invoking an executable using a command window / prompt
    /// </summary>
    public sealed class CmdArgument
    {
        /// <summary>
        /// Gets value indicating the argument
        /// </summary>
        public string Argument
        {
            // Getter-only auto-property, set once in the constructor.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Gest value defining the <see cref="CmdArgumentDefinition"/>
        /// </summary>
        public CmdArgumentDefinition Definition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Contains the value for each invocation of the argument
        /// </summary>
        public string[] Values
        {
            // The array is stored as given without a copy or null check, so changes made by the
            // caller show through here.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdArgument"/> class
        /// </summary>
        /// <param name="argument">The argument</param>
        /// <param name="definition">The definition of the argument</param>
        /// <param name="values">The arguments occurances</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CmdArgument(string argument, CmdArgumentDefinition definition, string[] values)
        {
            // No argument is validated; null values are stored as they are.
            Argument = argument;
            Definition = definition;
            Values = values;
        }
    }
}
