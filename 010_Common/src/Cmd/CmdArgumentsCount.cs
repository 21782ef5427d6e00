using System.ComponentModel.DataAnnotations;

namespace Common.Cmd
{
    /// <summary>
    /// How many values a command-line option takes.
    /// </summary>
    public enum CmdArgumentsCount
    {
        /// <summary>No value.</summary>
        [Display(ResourceType = typeof(CommonRes), Name = "CmdArgumentsCount_None")]
        None,
        /// <summary>Exactly one value.</summary>
        [Display(ResourceType = typeof(CommonRes), Name = "CmdArgumentsCount_One")]
        One,
        /// <summary>One or more values.</summary>
        [Display(ResourceType = typeof(CommonRes), Name = "CmdArgumentsCount_Multiple")]
        Multiple,
        /// <summary>Any number of values, none included.</summary>
        [Display(ResourceType = typeof(CommonRes), Name = "CmdArgumentsCount_Any")]
        Any,
        /// <summary>The name the PluginPacker uses for <see cref="One"/>.</summary>
        [Display(ResourceType = typeof(CommonRes), Name = "CmdArgumentsCount_One")]
        Single = One,
        /// <summary>The name the PluginPacker uses for <see cref="Multiple"/>.</summary>
        [Display(ResourceType = typeof(CommonRes), Name = "CmdArgumentsCount_Multiple")]
        Few = Multiple
    }
}
