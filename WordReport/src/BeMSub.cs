/*
 * Builds an Office Math subscript from two math arguments: Base becomes the main term and Sub the
 * lowered one, each produced by calling its own Create. Both must be set before Create, either
 * through the two-argument constructor or through the properties.
 */
using System;
using DocumentFormat.OpenXml.Math;
using DocumentFormat.OpenXml;

namespace WordReport
{
    public class BeMSub : IMathArgument
    {
        IMathArgument m_base;
        IMathArgument m_sub;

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
        public IMathArgument Sub
        {
            get
            {
                return m_sub;
            }
            set
            {
                m_sub = value;
            }
        }

        public BeMSub(IMathArgument iBase, IMathArgument sub)
        {
            m_base = iBase;
            m_sub = sub ;
        }

        public BeMSub()
        {
        }

        public OpenXmlElement[] Create()
        {
            Subscript subscript = new Subscript();
            SubscriptProperties subscriptProperties = new SubscriptProperties();
            DocumentFormat.OpenXml.Math.ControlProperties controlProperties = new DocumentFormat.OpenXml.Math.ControlProperties();
            DocumentFormat.OpenXml.Wordprocessing.RunProperties runProperties = new DocumentFormat.OpenXml.Wordprocessing.RunProperties();
            // The clone gives each subscript its own copy of the shared font element, since an
            // Open XML element can belong to only one parent.
            runProperties.Append((DocumentFormat.OpenXml.Wordprocessing.RunFonts)BeMath.MathFont.Clone());
            controlProperties.Append(runProperties);
            subscriptProperties.Append(controlProperties);

            Base bElement = new Base();
            bElement.Append(m_base.Create());

            SubArgument subArgElement = new SubArgument();
            subArgElement.Append(m_sub.Create());
            // The properties go first, then the base, then the argument, the order the schema
            // requires.
            subscript.Append(subscriptProperties);
            subscript.Append(bElement);
            subscript.Append(subArgElement);

            return new OpenXmlElement[]{subscript};
        }
    }
}
