namespace Prirodor.Libraries.Web.Html
{
    /// <summary>
    /// HTML elements classified as inline type (based on http://www.w3schools.com/TAgs/)
    /// </summary>
    public enum InlineElements
    {

        /// <summary>
        /// A
        /// </summary>
        A,

        /// <summary>
        /// ABBR
        /// </summary>
        ABBR,

        /// <summary>
        /// ACRONYM
        /// </summary>
        ACRONYM,

        /// <summary>
        /// B
        /// </summary>
        B,

        /// <summary>
        /// BASEFONT
        /// </summary>
        BASEFONT,

        /// <summary>
        /// BDO
        /// </summary>
        BDO,

        /// <summary>
        /// BIG
        /// </summary>
        BIG,

        /// <summary>
        /// BR
        /// </summary>
        BR,

        /// <summary>
        /// CITE
        /// </summary>
        CITE,

        /// <summary>
        /// CODE
        /// </summary>
        CODE,

        /// <summary>
        /// DFN
        /// </summary>
        DFN,

        /// <summary>
        /// EM
        /// </summary>
        EM,

        /// <summary>
        /// FONT
        /// </summary>
        FONT,

        /// <summary>
        /// I
        /// </summary>
        I,

        /// <summary>
        /// IMG
        /// </summary>
        IMG,

        /// <summary>
        /// INPUT
        /// </summary>
        INPUT,

        /// <summary>
        /// KBD
        /// </summary>
        KBD,

        /// <summary>
        /// LABEL
        /// </summary>
        LABEL,

        /// <summary>
        /// Q
        /// </summary>
        Q,

        /// <summary>
        /// S
        /// </summary>
        S,

        /// <summary>
        /// SAMP
        /// </summary>
        SAMP,

        /// <summary>
        /// SELECT
        /// </summary>
        SELECT,

        /// <summary>
        /// SMALL
        /// </summary>
        SMALL,

        /// <summary>
        /// SPAN
        /// </summary>
        SPAN,

        /// <summary>
        /// STRIKE
        /// </summary>
        STRIKE,

        /// <summary>
        /// STRONG
        /// </summary>
        STRONG,

        /// <summary>
        /// SUB
        /// </summary>
        SUB,

        /// <summary>
        /// SUP
        /// </summary>
        SUP,

        /// <summary>
        /// TEXTAREA
        /// </summary>
        TEXTAREA,

        /// <summary>
        /// TT
        /// </summary>
        TT,

        /// <summary>
        /// U
        /// </summary>
        U,

        /// <summary>
        /// VAR
        /// </summary>
        VAR
    }
}
