/*
 * Declares the contract for content that builds a single paragraph element, along with the
 * paragraph style kinds and the fixed set of text colours used in reports.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Math;

namespace WordReport
{
    public interface IBeParagraphContent
    {
        OpenXmlElement Create();
    }

    public enum ParagraphStyleTypes
    {
        _,
        Normal,
        Heading1,
        Heading2,
        Heading3,
        Heading4,
        Heading5,
        Heading6,
        Heading7,
        Heading8,
        Heading9,
        TableNormal,
        Title,
        Caption
    }

    public enum BeColor
    {
        /// <summary>
        /// Automatic is numbered zero, so a colour left at its default value is Automatic.
        /// </summary>
        Automatic = 0,
        DarkRed = 1,
        Red = 2,
        Orange = 3,
        Yellow = 4,
        LightGreen = 5,
        Green = 6,
        LightBlue = 7,
        Blue = 8,
        DarkBlue = 9,
        Purple = 10,
        Black = 11,
    }
}
