/*
 * Builds a math superscript from a base argument and an exponent argument, each rendered by its
 * own Create. The control properties get a copy of the shared math font. The parts are appended in
 * a fixed order: properties, then base, then superscript argument.
 */
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Math;
using DocumentFormat.OpenXml;
using RunProperties = DocumentFormat.OpenXml.Wordprocessing.RunProperties;

namespace WordReport
{
    public class BeMSuper:IMathArgument
    {
        IMathArgument m_base;
        IMathArgument m_sup;
        public IMathArgument Base
        {
            get { return m_base; }
            set { m_base = value; }
        }
        public IMathArgument Sup
        {
            get { return m_sup; }
            set { m_sup = value; }
        }

        public BeMSuper() { }
        public BeMSuper(IMathArgument iBase, IMathArgument sup)
        {
            m_base = iBase;
            m_sup = sup;
        }
        #region IMathArgument 成员

        public OpenXmlElement [] Create()
        {
            Superscript superScript = new Superscript();

            SuperscriptProperties superProps = new SuperscriptProperties();
            ControlProperties ctrlPr = new ControlProperties();
            RunProperties rProps = new RunProperties();
            // The font is cloned so this element owns its copy rather than taking the shared
            // MathFont from another parent.
            RunFonts runFont = (RunFonts)BeMath.MathFont.Clone();

            rProps.Append(runFont);

            ctrlPr.Append(rProps);
            superProps.Append(ctrlPr);

            Base b = new Base();
            b.Append(m_base.Create());

            SuperArgument super = new SuperArgument();
            // Neither Base nor Sup is checked for null, and the empty constructor leaves both
            // null, so both must be set before Create.
            super.Append(m_sup.Create());

            superScript.Append(superProps);
            superScript.Append(b);
            superScript.Append(super);
            return new OpenXmlElement [] { superScript };
        }

        #endregion
    }
}
