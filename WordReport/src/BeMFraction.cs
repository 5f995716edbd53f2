/*
 * Builds a math fraction from a numerator argument and a denominator argument. Each part is
 * rendered by its own Create and nested into the Numerator or Denominator element. The properties
 * carry a copy of the shared math font and, only when needed, the fraction type.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Math;
using RunProperties = DocumentFormat.OpenXml.Wordprocessing.RunProperties;

namespace WordReport
{
    public class BeMFraction:IMathArgument
    {
        IMathArgument m_numerator;
        IMathArgument m_denominator;
        /// <summary>
        /// Bar, which stacks the parts with a horizontal line, is the default. Skewed, Linear or
        /// NoBar change the layout.
        /// </summary>
        FractionTypeValues m_type=FractionTypeValues.Bar ;

        public IMathArgument Numerator
         {
             get { return m_numerator; }
             set { m_numerator = value; }
         }

        public IMathArgument Denominator
        {
            get { return m_denominator; }
            set { m_denominator = value; }
        }
        public FractionTypeValues Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public BeMFraction() { }
        public BeMFraction(IMathArgument numerator, IMathArgument denominator)
        {
            m_numerator = numerator;
            m_denominator = denominator;
        }
        #region IMathArgument 成员

        public DocumentFormat.OpenXml.OpenXmlElement[] Create()
        {
            Fraction frac = new Fraction();
            FractionProperties fracProps = new FractionProperties();

            ControlProperties ctrlPr = new ControlProperties();
            RunProperties rProps = new RunProperties();
            RunFonts runFont = (RunFonts)BeMath.MathFont.Clone();

            rProps.Append(runFont);
            ctrlPr.Append(rProps);
            fracProps.Append(ctrlPr);
            // Bar is the format's default type, so the type element is written only for other
            // values, before the control properties as the schema orders them.
            if (m_type != FractionTypeValues.Bar)
            {
                FractionType fracType = new FractionType();
                fracType.Val = m_type;
                fracProps.PrependChild(fracType);
            }
            Numerator num = new Numerator();
            // Both parts are read without null checks. The parameterless constructor leaves them
            // null, so Numerator and Denominator must be set before Create.
            num.Append(m_numerator.Create());
            Denominator den = new Denominator();
            den.Append(m_denominator.Create());
            frac.Append(fracProps);
            frac.Append(num);
            frac.Append(den);

            return new OpenXmlElement [] { frac };
        }

        #endregion
    }
}
