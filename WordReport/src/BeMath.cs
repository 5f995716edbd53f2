/*
 * Turns a math fragment into one inline Office Math element that a paragraph can hold, wrapping
 * whatever elements the fragment produces. It also owns the shared math font that the fragment
 * classes clone into their control properties.
 */
using System;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Math;
using DocumentFormat.OpenXml;
using OfficeMath = DocumentFormat.OpenXml.Math.OfficeMath;

namespace WordReport
{
    public class BeMath : IBeParagraphContent
    {
        /// <summary>
        /// Built once, on the first read of MathFont. Callers clone it rather than append it,
        /// because every math element shares it.
        /// </summary>
        private static RunFonts m_mathFont;

        private IMathArgument m_fragment;

        public IMathArgument Fragment
        {
            get { return m_fragment; }
            set { m_fragment = value; }
        }

        public static RunFonts MathFont
        {
            get
            {
                if (m_mathFont == null)
                {
                    m_mathFont = new RunFonts();
                    m_mathFont.Ascii = "Cambria Math";
                    m_mathFont.HighAnsi = "Cambria Math";
                }

                return m_mathFont;
            }
        }

        public BeMath(IMathArgument fragment)
        {
            m_fragment = fragment;
        }

        /// <summary>
        /// Fragment must be set before Create, which calls Create on it.
        /// </summary>
        public BeMath()
        {
        }

        public OpenXmlElement Create()
        {
            OfficeMath officeMath = new OfficeMath();
            officeMath.Append(m_fragment.Create());

            return officeMath;
        }
    }
}
