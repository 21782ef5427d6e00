using System;

namespace UvctWdoJZUtpcVp33W
{
    internal sealed partial class jhWuqa56irHX3WgVSb
    {
        /// <summary>
        /// Writes option lines of the form name, separator and value, with optional comments, to a stream.
        /// </summary>
        internal partial class uO6feqUnFuaCeX56JC : IDisposable
        {
            #region "Public functions"
            /// <summary>
            /// Writes an option line with a name and a value.
            /// </summary>
            /// <param name="name">Name of the option.</param>
            /// <param name="value">Value of the option.</param>
            public void WriteArgument(string name, string value)
            {
                // An option line is accepted only in the Section state; CheckCanWriteArgument
                // throws in Start, Header and Closed.
                this.CheckCanWriteArgument();
                // The line is built as name, separator text, the separator field, separator text
                // again, then the formatted value, so the same decoded piece surrounds the
                // separator on both sides.
                this.WriteLineInternal(name
                    + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6126)
                    + this.DHAINPNAIPLAAKEBAMNIIEJODDOEGNMAJAHA
                    + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6126)
                    + this.FormatValue(value));
            }

            /// <summary>
            /// Writes an option line with a name, a value and a trailing comment.
            /// </summary>
            /// <param name="name">Name of the option.</param>
            /// <param name="value">Value of the option.</param>
            /// <param name="comment">Comment written behind the value; nothing is added when null.</param>
            public void WriteArgument(string name, string value, string comment)
            {
                this.CheckCanWriteArgument();
                // Same layout as the two-argument overload, with the trailing comment added after
                // the value; a null comment adds nothing.
                this.WriteLineInternal(name
                    + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6126)
                    + this.DHAINPNAIPLAAKEBAMNIIEJODDOEGNMAJAHA
                    + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6126)
                    + this.FormatValue(value)
                    + this.FormatComment(comment));
            }

            /// <summary>
            /// Writes an empty line.
            /// </summary>
            public void WriteLine()
            {
                this.CheckNotClosed();
                // The first empty line or comment moves the writer from Start to Header; it never
                // reaches Section here, so options still cannot follow until the state changes
                // elsewhere.
                if (this.NNFNEAMGFCHPDHFBFKNIOIILEAIGEGENDFOC == biFTLKMsITwEsQcGQ8.Start)
                {
                    this.NNFNEAMGFCHPDHFBFKNIOIILEAIGEGENDFOC = biFTLKMsITwEsQcGQ8.Header;
                }
                this.WriteLineInternal("");
            }

            /// <summary>
            /// Writes a comment line, or an empty line when the comment is null.
            /// </summary>
            /// <param name="comment">String containing the text of the comment.</param>
            public void WriteComment(string comment)
            {
                this.CheckNotClosed();
                // Same Start-to-Header step as WriteLine, done before anything is written so a
                // comment counts as header content.
                if (this.NNFNEAMGFCHPDHFBFKNIOIILEAIGEGENDFOC == biFTLKMsITwEsQcGQ8.Start)
                {
                    this.NNFNEAMGFCHPDHFBFKNIOIILEAIGEGENDFOC = biFTLKMsITwEsQcGQ8.Header;
                }
                // A null comment writes an empty line rather than a comment marker with no text.
                if (comment == null)
                {
                    this.WriteLineInternal("");
                    return;
                }
                // A comment line is the comment marker field, the decoded separator piece, then
                // the text.
                this.WriteLineInternal(this.HCLMIMPOKIGLOIGBNJFFKCIBEBOJJMCEEDKD
                    + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6126)
                    + comment);
            }

            public void Dispose()
            {
                this.Dispose(true);
            }
            #endregion

            #region "Private functions"
            protected virtual void Dispose(bool disposing)
            {
                // The flag makes a second Dispose, or the finalizer after Dispose, a no-op, so the
                // two fields are closed only once.
                if (!this.AJNHLADDBJMKKFPJMOMONAJNLILMOAJBCEJG)
                {
                    // Both fields are closed in this order, and the flag is set only after both
                    // calls return; if the first Close throws, the second is skipped and the flag
                    // stays false.
                    this.JDKBLOECBBHNPMOOEBCLFPIGOEMEINLLCNNO.Close();
                    this.MFHLJGHIOEHCAGGNPEPNGDCJECKJMFADOEHC.Close();
                    this.AJNHLADDBJMKKFPJMOMONAJNLILMOAJBCEJG = true;

                    if (disposing)
                    {
                        // Finalization is suppressed only on an explicit Dispose; from the
                        // finalizer there is nothing left to suppress.
                        GC.SuppressFinalize(this);
                    }
                }
            }

            ~uO6feqUnFuaCeX56JC()
            {
                this.Dispose(false);
            }

            /// <summary>
            /// Quotes the value if required and removes unwanted text from it.
            /// </summary>
            private string FormatValue(string value)
            {
                string result;
                // When quoting is on, the quotes are added before cleaning, so the cleaned text is
                // removed from the quotes too if it matches them.
                if (this.HOGNOKFMLNINEPBNCMKPLINBKNJGDBONLLAD)
                {
                    // Example: value abc becomes "abc" before cleaning.
                    result = this.CleanValue("\"" + value + "\"");
                }
                else
                {
                    result = this.CleanValue(value);
                }
                return result;
            }

            /// <summary>
            /// Function check if an option line may be written in the current state.
            /// </summary>
            private void CheckCanWriteArgument()
            {
                this.CheckNotClosed();
                switch (this.NNFNEAMGFCHPDHFBFKNIOIILEAIGEGENDFOC)
                {
                    case biFTLKMsITwEsQcGQ8.Start:
                    case biFTLKMsITwEsQcGQ8.Header:
                        // Start and Header both reject options with the same message; options are
                        // allowed only once a section has begun.
                        throw new InvalidOperationException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41804));
                    case biFTLKMsITwEsQcGQ8.Closed:
                        throw new InvalidOperationException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41866));
                    case biFTLKMsITwEsQcGQ8.Section:
                        return;
                    default:
                        // Any state other than the three named ones is let through like Section.
                        return;
                }
            }

            /// <summary>
            /// Function check if the writer is closed.
            /// </summary>
            private void CheckNotClosed()
            {
                // Every public write path checks this first, so a closed writer throws before any
                // state change.
                if (this.NNFNEAMGFCHPDHFBFKNIOIILEAIGEGENDFOC == biFTLKMsITwEsQcGQ8.Closed)
                {
                    throw new InvalidOperationException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41866));
                }
            }

            /// <summary>
            /// Builds the trailing comment of an option line, or an empty string when there is none.
            /// </summary>
            private string FormatComment(string comment)
            {
                // An empty string comment still adds the separator pieces and marker; only null
                // adds nothing.
                if (comment != null)
                {
                    return MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6126)
                        + this.HCLMIMPOKIGLOIGBNJFFKCIBEBOJJMCEEDKD
                        + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6126)
                        + comment;
                }
                return "";
            }

            /// <summary>
            /// Add indentation to the string and write it to the file
            /// </summary>
            /// <param name="value">String containing the text to add, add indentation and write to file.</param>
            private void WriteInternal(string value)
            {
                // The indentation field is turned into text and prefixed to every write, including
                // empty lines.
                this.JDKBLOECBBHNPMOOEBCLFPIGOEMEINLLCNNO.Write(this.ABHILBBPJPKCNPJMIKECDOGPGHAICHDDINMP.ToString() + value);
            }

            /// <summary>
            /// Writes the string followed by the line break.
            /// </summary>
            private void WriteLineInternal(string value)
            {
                // The line break comes from a field rather than being fixed, so all lines share
                // the same ending.
                this.WriteInternal(value + this.BOBNOGDHOEBJIGMCGLPGALIMFDHHKHDJMEHC);
            }

            /// <summary>
            /// Removes unwanted text from a value.
            /// </summary>
            private string CleanValue(string value)
            {
                // Every occurrence of the decoded text is removed, not just the first; a null
                // value throws here when quoting is off.
                return value.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6120), "");
            }
            #endregion
        }
    }
}
