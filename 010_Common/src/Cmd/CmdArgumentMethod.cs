namespace Common.Cmd
{
    /// <summary>
    /// Handles one parsed command-line option.
    /// </summary>
    /// <param name="argument">The option with its values.</param>
    public delegate void CmdArgumentMethod(CmdArgument argument);
}
