/*
 * Declares a check of whether raw bytes, read with the given encoding, are valid content.
 */
using System;
using System.Text;

namespace Prirodor.Libraries.Parsing
{
    public interface IDetermineContent
    {
        bool IsValidContent(Byte[] contentBytes, Encoding encoding);
    }
}
