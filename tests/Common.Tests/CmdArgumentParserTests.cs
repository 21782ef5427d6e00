using System;
using System.Collections.Generic;
using Common;
using Common.Cmd;
using Xunit;

namespace Common.Tests
{
    // The parser as the PluginPacker uses it: definitions with handlers, then Parse and Invoke;
    // every exit goes through the action handed in, so a test records the code.
    public class CmdArgumentParserTests
    {
        [Fact]
        public void ParsesDefinedArgumentsAndCallsTheirHandlersInPriorityOrder()
        {
            var calls = new List<string>();
            var exits = new List<int>();
            var parser = new CmdArgumentParser(new[] {
                new CmdArgumentDefinition("-name", 1) { Required = true, ParametersCount = CmdArgumentsCount.Single,
                    ProcessMethod = a => calls.Add("name=" + string.Join(",", a.Values)) },
                new CmdArgumentDefinition("-files", 0) { ParametersCount = CmdArgumentsCount.Few,
                    ProcessMethod = a => calls.Add("files=" + string.Join(",", a.Values)) },
            }, exits.Add);

            var args = parser.Parse(new[] { "-q", "-name", "plugin", "-files", "a.dll", "b.dll" });
            parser.Invoke(args);

            Assert.Empty(exits);
            Assert.True(parser.IsQuietMode);
            Assert.Equal(new[] { "files=a.dll,b.dll", "name=plugin" }, calls);
        }

        [Fact]
        public void ReportsMissingRequiredArgument()
        {
            var exits = new List<int>();
            var parser = new CmdArgumentParser(new[] {
                new CmdArgumentDefinition("-id") { Required = true, ParametersCount = CmdArgumentsCount.One },
                new CmdArgumentDefinition("-v") { ParametersCount = CmdArgumentsCount.None },
            }, exits.Add);

            parser.Parse(new[] { "-q", "-v" });

            Assert.Equal(new[] { 160 }, exits);
        }

        [Theory]
        [InlineData("-unknown")]            // not defined
        [InlineData("stray")]               // a value before any option
        [InlineData("-one", "a", "b")]      // One takes exactly one value
        [InlineData("-none", "a")]          // None takes no value
        [InlineData("-many")]               // Multiple needs at least one value
        public void FailsWithCode160OnInvalidArguments(params string[] args)
        {
            var exits = new List<int>();
            var parser = new CmdArgumentParser(new[] {
                new CmdArgumentDefinition("-one") { ParametersCount = CmdArgumentsCount.One },
                new CmdArgumentDefinition("-none") { ParametersCount = CmdArgumentsCount.None },
                new CmdArgumentDefinition("-many") { ParametersCount = CmdArgumentsCount.Multiple },
            }, exits.Add);

            var list = new List<string>(args) { "-q" };
            parser.Parse(list.ToArray());

            Assert.Equal(new[] { 160 }, exits);
        }

        [Fact]
        public void QuietFailureStillExitsWithItsCode()
        {
            var exits = new List<int>();
            var parser = new CmdArgumentParser(new[] {
                new CmdArgumentDefinition("-dir") { ParametersCount = CmdArgumentsCount.One } }, exits.Add);
            var args = parser.Parse(new[] { "-q", "-dir", "missing" });

            parser.FailWithError(args[0], 3, "not found");

            Assert.Equal(new[] { 3 }, exits);
        }

        [Fact]
        public void RejectsMissingDefinitions()
        {
            Assert.Throws<ArgumentNullException>(() => new CmdArgumentParser(null, i => { }));
            Assert.Throws<ArgumentEmptyException>(() => new CmdArgumentParser(new CmdArgumentDefinition[0], i => { }));
        }
    }
}
