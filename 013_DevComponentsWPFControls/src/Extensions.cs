/*
 * Debug-output and trace extension hooks; both bodies are empty, so calls have no effect.
 */
using System;

namespace DevComponents.WPF.Controls
{
    internal static class Extensions
    {
        internal static void DebugOutput(this Exception ex)
        {
        }

        internal static void Trace(this string message)
        {
        }
    }
}
