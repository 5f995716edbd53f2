/*
 * Builds a root expression. Create turns the base and an optional degree into an Office Math
 * radical. When no degree is given, the radical is flagged to hide its index, so it renders as a
 * plain square root. The control properties carry a clone of the shared math font from BeMath.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Math;
using DocumentFormat.OpenXml.Wordprocessing;

namespace WordReport
{
    public class BeMRadical : IMathArgument
    {
        private IMathArgument m_base;
        private IMathArgument m_degree;

        public IMathArgument Base
        {
            get { return m_base; }
            set { m_base = value; }
        }

        public IMathArgument Degree
        {
            get { return m_degree; }
            set { m_degree = value; }
        }

        public BeMRadical()
        {
        }

        /// <summary>
        /// A null degree means a square root. The base must be set, because Create always calls
        /// Create on it.
        /// </summary>
        public BeMRadical(IMathArgument iBase, IMathArgument degree)
        {
            m_base = iBase;
            m_degree = degree;
        }

        #region IMathArgument Members

        public OpenXmlElement[] Create()
        {
            Radical radical = new Radical();
            RadicalProperties property = new RadicalProperties();
            ControlProperties control = new ControlProperties();
            DocumentFormat.OpenXml.Wordprocessing.RunProperties runPro = new DocumentFormat.OpenXml.Wordprocessing.RunProperties();
            // Cloned because the shared RunFonts can have only one parent element.
            RunFonts runFonts = (RunFonts)BeMath.MathFont.Clone();
            runPro.Append (runFonts);
            control.Append(runPro);
            property.Append(control);
            radical.Append(property);
            // With a degree (for example 3 for a cube root), the degree elements go into the Degree
            // element of the radical. Without one, the Degree stays empty and HideDegree set to On,
            // placed before the control properties, tells the renderer to draw the root sign with
            // no index.
            Degree degree = new Degree();
            radical.Append(degree);
            if (m_degree != null)
            {
                degree.Append(m_degree.Create());
            }
            else
            {
                HideDegree hideDegree = new HideDegree();
                hideDegree.Val = DocumentFormat.OpenXml.Math.BooleanValues.On;
                property.PrependChild(hideDegree);
            }
            Base iBase = new Base();
            iBase.Append(m_base.Create());
            radical.Append(iBase);

            // A single radical element, returned as an array like every other argument.
            return new OpenXmlElement[] { radical };
        }

        #endregion
    }
}
