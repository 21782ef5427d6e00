/*
 * Parses command-line tokens against a set of argument definitions, checks them, and then runs
 * each definition's handler. Parse first looks for the built-in help and quiet switches anywhere
 * in the input. It then walks the tokens, grouping each dash-prefixed token with the plain tokens
 * that follow it. It checks that every required definition is present and returns the arguments
 * sorted by priority, ready for Invoke. All output goes through methods that stay silent in quiet
 * mode, and every termination goes through the injected exit action.
 */
using Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using Console = System.Console;

namespace Common.Cmd
{
    public sealed class CmdArgumentParser
    {
        /// <summary>
        /// Called for every termination: 0 after help, 160 for parse and validation errors, or the
        /// caller's code in FailWithError.
        /// </summary>
        readonly Action<int> _exitAction;
        /// <summary>
        /// Built-in help switch; its priority of -2 is lower than the quiet switch's -1.
        /// </summary>
        static readonly CmdArgumentDefinition _DefHelp = new CmdArgumentDefinition("-d", -2);
        /// <summary>
        /// Built-in quiet switch; DisplayHelp adds it to the listed definitions, so it appears in
        /// help output, while the help switch does not.
        /// </summary>
        static readonly CmdArgumentDefinition _DefQuiet = new CmdArgumentDefinition("-q", -1) { Required = false, HelpDescription = CommonRes.CmdArgumentParser_Text_QuietMode };

        public CmdArgumentDefinition[] Definitions { get; }

        public bool IsQuietMode { get; private set; }

        public CmdArgumentParser(CmdArgumentDefinition[] definitions, Action<int> exitAction)
        {
            if (definitions == null)
            {
                throw new ArgumentNullException(nameof(definitions));
            }

            if (definitions.Length == 0)
            {
                throw new ArgumentEmptyException(nameof(definitions));
            }

            Definitions = definitions;
            // The exit action cannot be null, because every error path calls it.
            _exitAction = exitAction ?? throw new ArgumentNullException(nameof(exitAction));
        }

        /// <summary>
        /// Passes when at least one of the given definitions appears in arguments, so it enforces
        /// "one of this group" rather than "all of this group". The error lists only the first
        /// specifier of each definition.
        /// </summary>
        public void CheckMissingArguments(CmdArgument[] arguments, params CmdArgumentDefinition[] definitions)
        {
            // Check for missing values.
            if (!arguments.Any(i => definitions.Contains(i.Definition)))
            {
                WriteError(CommonRes.CmdArgumentParser_Text_MissingArguments, string.Join(" ", definitions.Select(i => i.Specifiers[0])));
                Exit(160);
            }

        }

        public CmdArgument[] Parse(string[] args)
        {
            // Help is checked before the quiet flag is set, so a fresh parser given both "-d" and
            // "-q" still prints help.
            if (args.Any(i => _DefHelp.Specifiers.Contains(i)))
            {
                DisplayHelp();
                Exit(0);
                // The return after Exit stops parsing if the exit action comes back instead of
                // ending the process.
                return new CmdArgument[0];
            }

            if (args.Any(i => _DefQuiet.Specifiers.Contains(i)))
            {
                IsQuietMode = true;
            }

            var res = new List<CmdArgument>();

            for (var i = 0; i < args.Length; i++)
            {
                var arg = args[i];

                // Help and quiet were already handled above, so they are skipped here and never
                // appear in the result.
                if (IsBuiltInArgument(arg))
                {
                    continue;
                }

                // Parse Action
                if (IsArgument(arg))
                {
                    // An exact match on any specifier of a caller definition is needed; a
                    // dash-prefixed token with no match is an error.
                    var d = GetActionArgumentDefinition(arg);
                    if (d == null)
                    {
                        WriteError(CommonRes.CmdArgumentParser_Text_InvalidParameter, arg);
                        Exit(160);
                        return new CmdArgument[0];
                    }

                    // Moves i onto the last consumed value, so the loop's i++ lands on the next
                    // flag.
                    var parameters = GetParameters(args, ref i);
                    var cmd = new CmdArgument(arg, d, parameters);

                    ValidateArgs(cmd);

                    res.Add(cmd);
                    continue;
                }

                // Reached by a plain token that no preceding flag consumed, for example a value
                // given before any flag.
                WriteError(CommonRes.CmdArgumentParser_Text_InvalidParameter, arg);
                DisplayHelp();
                Exit(160);
                return new CmdArgument[0];
            }

            // Check for missing arguments.
            var required = Definitions.Where(i => i.Required && res.All(a => a.Definition != i)).ToArray();
            if (required.Length != 0)
            {
                foreach (var r in required)
                {
                    WriteError(CommonRes.CmdArgumentParser_Text_MissingArgument, r.ArgumentSpecifiers);
                }

                Exit(160);
            }


            // OrderBy is a stable sort, so arguments with equal priority keep their command-line
            // order.
            return res.OrderBy(i => i.Definition.Priority).ToArray();
        }

        public void Invoke(CmdArgument[] arguments)
        {
            if (arguments == null)
            {
                throw new ArgumentNullException(nameof(arguments));
            }

            foreach (var arg in arguments)
            {
                // Handlers run in the order of the array they are given, which is priority order
                // when that array comes from Parse. Definitions without a ProcessMethod are
                // skipped silently.
                arg.Definition.ProcessMethod?.Invoke(arg);
            }
        }

        public void FailWithError(CmdArgument argument, int errorCode, string error, params object[] args)
        {
            // In quiet mode nothing is written, but the tool still ends with errorCode.
            if (IsQuietMode)
            {
                Exit(errorCode);
                return;
            }

            WriteError(CommonRes.CmdArgumentParser_Text_ArgumentFail, argument.Argument);
            WriteError(error, args);

            Exit(errorCode);
        }

        public void Write(string text, params object[] args)
        {
            if (IsQuietMode)
            {
                return;
            }

            Console.Write(text, args);
        }

        public void WriteLine(string text, params object[] args)
        {
            if (IsQuietMode)
            {
                return;
            }

            Console.WriteLine(text, args);
        }

        public void WriteError(string error, params object[] args)
        {
            if (IsQuietMode)
            {
                return;
            }

            // The red color is reset after each line so later normal output is unaffected.
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(error, args);
            Console.ResetColor();
        }

        /// <summary>
        /// Prints the heading as "[ heading ]" in white, with one blank line before it and one
        /// after.
        /// </summary>
        public void WriteHeading(string heading, params object[] args)
        {
            if (IsQuietMode)
            {
                return;
            }

            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine();
            Console.Write("[ ");
            Console.Write(heading, args);
            Console.Write(" ]");
            Console.WriteLine();
            Console.WriteLine();
            Console.ResetColor();
        }

        #region :: Private ::

        /// <summary>
        /// Checks the value count against the definition: None needs 0 values, One needs exactly 1,
        /// and Multiple needs at least 1. Any other ParametersCount value is accepted with any
        /// count.
        /// </summary>
        public void ValidateArgs(CmdArgument argument)
        {
            if ((argument.Definition.ParametersCount == CmdArgumentsCount.None && argument.Values.Length != 0) ||
                (argument.Definition.ParametersCount == CmdArgumentsCount.One && argument.Values.Length != 1) ||
                (argument.Definition.ParametersCount == CmdArgumentsCount.Multiple && argument.Values.Length == 0))
            {
                WriteError(CommonRes.CmdArgumentParser_Text_InvalidParameters, argument.Argument);
                WriteError(CommonRes.CmdArgumentParser_Text_InvalidCount, argument.Values.Length, EnumHelper.GetDisplayName(argument.Definition.ParametersCount));
                Exit(160);
            }
        }

        void Exit(int code) => _exitAction(code);

        /// <summary>
        /// Collects the tokens after index up to the next dash-prefixed token. For example, with
        /// ["-a","x","y","-b"] and index 0, it returns ["x","y"] and sets index to 2. If no values
        /// follow, index is unchanged and the array is empty.
        /// </summary>
        static string[] GetParameters(string[] args, ref int index)
        {
            var parameters = new List<string>();

            for (var i = index + 1; i < args.Length; i++)
            {
                if (IsArgument(args[i]))
                {
                    break;
                }

                index = i;
                parameters.Add(args[i]);
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Any token starting with "-" counts as a flag, so a value such as "-5" ends a parameter
        /// list rather than being collected.
        /// </summary>
        static bool IsArgument(string value) => value.StartsWith("-", StringComparison.Ordinal);

        /// <summary>
        /// Returns the first definition whose specifiers contain the token; if several match,
        /// earlier definitions in the array win.
        /// </summary>
        CmdArgumentDefinition GetActionArgumentDefinition(string specifier)
        {
            foreach (var i in Definitions)
            {
                if (i.Specifiers.Contains(specifier))
                {
                    return i;
                }
            }

            return null;
        }

        static bool IsBuiltInArgument(string value)
        {
            if (_DefHelp.Specifiers.Contains(value))
            {
                return true;
            }
            if (_DefQuiet.Specifiers.Contains(value))
            {
                return true;
            }

            return false;
        }

        void DisplayHelp()
        {
            if (IsQuietMode)
            {
                return;
            }

            WriteHeading(CommonRes.CmdArgumentParser_Text_Help);

            // Quiet has priority -1, so it is listed before caller definitions unless they use
            // lower priorities.
            var defs = new CmdArgumentDefinition[] { _DefQuiet }.Concat(Definitions).OrderBy(i => i.Priority).ToArray();
            Console.ForegroundColor = ConsoleColor.White;
            // The usage line starts with the entry assembly's file name, followed by every
            // definition's syntax on the same line.
            Console.Write(Path.GetFileName(Assembly.GetEntryAssembly().Location));

            foreach (var i in defs)
            {
                WriteCommandSyntax(i);
            }

            Console.WriteLine();

            // In the second pass, only definitions with a help description get a detailed block
            // showing syntax and an indented description.
            foreach (var def in defs)
            {
                if (!string.IsNullOrEmpty(def.HelpDescription))
                {
                    WriteCommandSyntax(def);

                    Console.WriteLine();
                    Console.WriteLine();
                    Console.ForegroundColor = ConsoleColor.Gray;
                    Console.WriteLine($"    {def.HelpDescription}");
                    Console.WriteLine();
                }
            }

            Console.ResetColor();
        }

        /// <summary>
        /// Required definitions print bare; optional ones are wrapped in brackets that enclose both
        /// the specifiers and the parameter text.
        /// </summary>
        static void WriteCommandSyntax(CmdArgumentDefinition definition)
        {
            Console.ForegroundColor = ConsoleColor.White;
            if (definition.Required)
            {
                Console.Write($" {definition.ArgumentSpecifiers}");
            }
            else
            {
                Console.Write($" [{definition.ArgumentSpecifiers}");
            }

            var param = definition.ParametersString;
            if (!string.IsNullOrEmpty(param))
            {
                Console.ForegroundColor = ConsoleColor.Gray;
                Console.Write($" ");
                Console.Write(param);
            }

            if (!definition.Required)
            {
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("]");
            }
        }

        #endregion
    }
}
