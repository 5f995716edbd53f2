/*
 * Contract for math parts: Create returns an array so that one part can yield several Open XML
 * elements.
 */
using DocumentFormat.OpenXml;

namespace WordReport
{
    public interface IMathArgument
    {
        OpenXmlElement[] Create();
    }
}
