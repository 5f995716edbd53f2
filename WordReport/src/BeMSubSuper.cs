/*
 * Combines a base with a subscript and a superscript into one Office Math element. Create asks
 * each of the three arguments for its own elements and wraps them in Base, SubArgument and
 * SuperArgument containers. The PreSubSuper flag then picks the element: a pre-sub-superscript
 * puts the scripts to the left of the base, a sub-superscript puts them to the right. The control
 * properties carry a clone of the shared math font from BeMath.
 */
using System.Linq;
using DocumentFormat.OpenXml.Math;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;

namespace WordReport
{
    public class BeMSubSuper : IMathArgument
    {
        private IMathArgument m_base;
        private IMathArgument m_sub;
        private IMathArgument m_sup;
        /// <summary>
        /// False by default, which gives scripts after the base.
        /// </summary>
        private bool m_isPreSubSuper;

        public bool PreSubSuper
        {
            get { return m_isPreSubSuper; }
            set { m_isPreSubSuper = value; }
        }

        public IMathArgument Base
        {
            get { return m_base; }
            set { m_base = value; }
        }

        public IMathArgument Sub
        {
            get { return m_sub; }
            set { m_sub = value; }
        }

        public IMathArgument Sup
        {
            get { return m_sup; }
            set { m_sup = value; }
        }

        /// <summary>
        /// Leaves all three arguments null. Base, Sub and Sup must be set before Create, because
        /// Create calls Create on each of them.
        /// </summary>
        public BeMSubSuper()
        {
        }

        public BeMSubSuper(IMathArgument iBase, IMathArgument sub, IMathArgument sup)
        {
            m_base = iBase;
            m_sub = sub;
            m_sup = sup;
        }

        public OpenXmlElement[] Create()
        {
            ControlProperties control = new ControlProperties ();

            DocumentFormat.OpenXml.Wordprocessing.RunProperties runPro = new DocumentFormat.OpenXml.Wordprocessing.RunProperties();
            // The shared RunFonts is cloned because an Open XML element can have only one parent.
            // Appending the shared instance itself would tie it to this tree and fail on the next
            // use.
            RunFonts runFonts = (RunFonts)BeMath.MathFont.Clone();
            runPro.Append(runFonts);
            control.Append(runPro);

            Base iBase = new Base();
            iBase.Append(m_base.Create());

            SubArgument sub = new SubArgument();
            sub.Append(m_sub.Create());

            SuperArgument sup = new SuperArgument();
            sup.Append(m_sup.Create());

            // Returned as a one-element array so the result can be appended in one call, like any
            // other argument's elements.
            OpenXmlElement[] o = new OpenXmlElement[1];
            if (m_isPreSubSuper)
            {
                PreSubSuper preSubsuper = new PreSubSuper();

                PreSubSuperProperties props = new PreSubSuperProperties();
                props.Append(control);

                // A pre-sub-superscript takes its scripts before the base, the child order the
                // Office Math schema defines for it.
                preSubsuper.Append(props);
                preSubsuper.Append(sub);
                preSubsuper.Append(sup);
                preSubsuper.Append(iBase);

                o[0] = preSubsuper;
            }
            else
            {
                SubSuperscript subSuper = new SubSuperscript();

                // Properties come first, then base, subscript and superscript, which is the child
                // order the Office Math schema defines for a sub-superscript.
                SubSuperscriptProperties props = new SubSuperscriptProperties();
                props.Append(control);

                subSuper.Append(props);
                subSuper.Append(iBase);
                subSuper.Append(sub);
                subSuper.Append(sup);

                o[0] = subSuper;
            }

            return o;
        }
    }
}
