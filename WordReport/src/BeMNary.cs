/*
 * Builds an n-ary math object, such as a sum or an integral, from three IMathArgument parts: a
 * base, a lower limit and an upper limit. Create first assembles the properties: the optional
 * operator character, the limit placement, any hide flags and the control font. It then appends
 * sub, super and base in that order, calling each part's Create recursively. A missing limit is
 * hidden rather than left out. Base must be set before Create is called.
 */
using System;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Math;
using DocumentFormat.OpenXml;
using RunProperties = DocumentFormat.OpenXml.Wordprocessing.RunProperties;

namespace WordReport
{
    public class BeMNary:IMathArgument
    {
        IMathArgument m_base;
        IMathArgument m_super;
        IMathArgument m_sub;
        /// <summary>
        /// SubscriptSuperscript places the limits beside the operator, while UnderOver places them
        /// below and above it.
        /// </summary>
        LimitLocationValues m_limitLocation = LimitLocationValues.SubscriptSuperscript;
        public LimitLocationValues LimitLocation
        {
            get { return m_limitLocation; }
            set { m_limitLocation = value; }
        }
        string m_accentChar;
        public string AccentChar
        {
            get { return m_accentChar; }
            set { m_accentChar = value; }
        }
        public IMathArgument Base
        {
            get { return m_base; }
            set { m_base = value; }
        }
        public IMathArgument Super
        {
            get { return m_super; }
            set { m_super = value; }
        }
        public IMathArgument Sub
        {
            get { return m_sub; }
            set { m_sub = value; }
        }

        public BeMNary() { }
        public BeMNary(IMathArgument iBase,IMathArgument sub,IMathArgument super)
        {
            m_base = iBase;
            m_super = super;
            m_sub = sub;
        }
        #region IMathArgument 成员

        public OpenXmlElement [] Create()
        {
            Nary nary = new Nary();
            NaryProperties naryProps = new NaryProperties();

            LimitLocation limLoc = new LimitLocation();
            limLoc.Val = m_limitLocation;
            ControlProperties ctrlPr = new ControlProperties();
            RunProperties rProps = new RunProperties();
            RunFonts runFont = (RunFonts)BeMath.MathFont.Clone();

            rProps.Append(runFont);
            ctrlPr.Append(rProps);
            // Without AccentChar no operator-character element is written, so the operator falls
            // back to the format's default.
            if (m_accentChar != null)
            {
                AccentChar acc = new AccentChar();
                acc.Val = m_accentChar;
                naryProps.Append(acc);
            }
            naryProps.Append(limLoc);
            naryProps.Append(ctrlPr);

            SubArgument sub = new SubArgument();
            // A null Sub still yields an empty SubArgument, which is appended below, because the
            // object always keeps its sub, super and base slots. The hide flag marks that empty
            // slot as hidden; the flags go before the control properties, which come last.
            if (m_sub == null)
            {
                HideSubArgument subHide = new HideSubArgument();
                subHide.Val = DocumentFormat.OpenXml.Math.BooleanValues.On;
                naryProps.InsertBefore(subHide, ctrlPr);
            }
            else
            {
                sub.Append(m_sub.Create());
            }

            SuperArgument super = new SuperArgument();
            if (m_super == null)
            {
                HideSuperArgument superHide = new HideSuperArgument();
                superHide.Val = DocumentFormat.OpenXml.Math.BooleanValues.On;
                naryProps.InsertBefore(superHide, ctrlPr);
            }
            else
            {
                super.Append(m_super.Create());
            }

            Base b = new Base();
            // m_base is used without a null check, so Create requires Base to be set, including
            // after the parameterless constructor.
            b.Append(m_base.Create());

            nary.Append(naryProps);
            nary.Append(sub);
            nary.Append(super);
            nary.Append(b);
            return new OpenXmlElement[] { nary};
        }

        #endregion

    }
}
