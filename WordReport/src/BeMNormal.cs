/*
 * Produces one math run that holds a literal piece of text. It is the leaf from which fractions,
 * superscripts and n-ary expressions are built through IMathArgument.Create. The run always
 * carries a copy of the shared math font, and it gets a plain style only when Plain is set.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Math;
using RunFonts = DocumentFormat.OpenXml.Wordprocessing.RunFonts;

namespace WordReport
{
    public class BeMNormal : IMathArgument
    {
        private string m_text;
        private Boolean m_isPlain;
        public Boolean Plain
        {
            get { return m_isPlain; }
            set { m_isPlain = value; }
        }
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
        public BeMNormal(string content)
        {
            m_text = content;
        }
        #region IMathArgument 成员

        public DocumentFormat.OpenXml.OpenXmlElement[] Create()
        {
            Run theRun = new Run();
            RunProperties runProps = new RunProperties();
            // When Plain is false no style element is written, and the run keeps the default
            // styling of the math zone.
            if (m_isPlain)
            {
                Style theStyle = new Style();
                theStyle.Val = StyleValues.Plain;
                runProps.Append(theStyle);
            }
            // The font is cloned because an Open XML element can belong to only one parent, so
            // each run needs its own copy of the shared MathFont. It goes into word-processing run
            // properties after the math ones, as the schema allows no font in the math ones.
            RunFonts runFont =  (RunFonts)BeMath.MathFont.Clone();
            DocumentFormat.OpenXml.Wordprocessing.RunProperties wordProps = new DocumentFormat.OpenXml.Wordprocessing.RunProperties();
            wordProps.Append(runFont);

            Text text = new Text();
            text.Text = m_text;
            theRun.Append(runProps);
            theRun.Append(wordProps);
            theRun.Append(text);
            return new Run[] { theRun};
        }

        #endregion
    }
}
