/*
 * Wraps one math argument in an Office Math delimiter, such as brackets around an expression.
 * Create builds the properties from BeginChar and EndChar and adds the shared math font. It then
 * places the argument's elements inside a single base. The delimiter is returned as a one-element
 * array, which fits IMathArgument. Nesting works because the base can itself be any other
 * argument, including another delimiter or a subscript.
 */
using System;
using DocumentFormat.OpenXml.Math;
using DocumentFormat.OpenXml;

namespace WordReport
{
    public class BeMDelimiter : IMathArgument
    {
        IMathArgument m_base;
        string m_beginChar;
        string m_endChar;

        public IMathArgument Base
        {
            get
            {
                return m_base;
            }
            set
            {
                m_base = value;
            }
        }

        public string BeginChar
        {
            get
            {
                return m_beginChar;
            }
            set
            {
                m_beginChar = value;
            }
        }
        public string EndChar
        {
            get
            {
                return m_endChar;
            }
            set
            {
                m_endChar = value;
            }
        }

        public BeMDelimiter()
        {

        }

        public BeMDelimiter(
            IMathArgument iBase,
            string beginChar,
            string endChar)
        {
            m_base = iBase;
            m_beginChar = beginChar;
            m_endChar = endChar;
        }

        public OpenXmlElement[] Create()
        {
            DelimiterProperties delimiterProperties = new DelimiterProperties();
            // A null character writes no element, which leaves that side to the Open XML default.
            if (m_beginChar != null)
            {
                BeginChar beginElement = new BeginChar() { Val = m_beginChar };
                delimiterProperties.Append(beginElement);
            }
            if (m_endChar != null)
            {
                EndChar endElement = new EndChar() { Val = m_endChar };
                delimiterProperties.Append(endElement);
            }

            DocumentFormat.OpenXml.Math.ControlProperties controlProperties = new DocumentFormat.OpenXml.Math.ControlProperties();
            DocumentFormat.OpenXml.Wordprocessing.RunProperties runProperties = new DocumentFormat.OpenXml.Wordprocessing.RunProperties();
            // The clone gives each delimiter its own copy of the shared font element.
            runProperties.Append((DocumentFormat.OpenXml.Wordprocessing.RunFonts)BeMath.MathFont.Clone());
            controlProperties.Append(runProperties);
            // The control properties come after the characters, matching the schema's element
            // order.
            delimiterProperties.Append(controlProperties);

            DocumentFormat.OpenXml.Math.Base bElement = new DocumentFormat.OpenXml.Math.Base();
            // Base must be set before Create; all the elements it returns go into this one base.
            bElement.Append(m_base.Create());

            Delimiter delimiterElement = new Delimiter();
            delimiterElement.Append(delimiterProperties);
            delimiterElement.Append(bElement);

            return new OpenXmlElement[] { delimiterElement };
        }
    }
}
