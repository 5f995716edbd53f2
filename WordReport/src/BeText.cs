/*
 * Turns a piece of report text and its formatting into one Word run. Create builds the run
 * properties in a fixed sequence: an East Asian font hint, bold, italic, the colour, an optional
 * size, then underline. It adds the text element last. The colour is always written. A size
 * of zero, false flags and an underline of None are omitted, so the run inherits those from the
 * paragraph or style.
 */
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;


namespace WordReport
{
    /// <summary>
    /// 文本对象
    /// </summary>
    public class BeText: IBeParagraphContent
    {
        /// <summary>
        /// The text starts empty, so the parameterless constructor still yields a run with a text
        /// element.
        /// </summary>
        string m_text=string.Empty;
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
        /// <summary>
        /// 字体大小，实际单位为磅
        /// </summary>
        int m_fontSize;
        /// <summary>
        /// 字体大小，实际单位为磅
        /// </summary>
        public int FontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }
        BeColor m_color;
        public BeColor Color
        {
            get { return m_color; }
            set { m_color = value; }
        }
        bool m_isBold;
        public bool Bold
        {
            get { return m_isBold; }
            set { m_isBold = value; }
        }
        bool m_isItalic;
        public bool Italic
        {
            get { return m_isItalic; }
            set { m_isItalic = value; }
        }
        UnderlineValues m_underLine=UnderlineValues.None;
        public UnderlineValues UnderLine
        {
            get { return m_underLine; }
            set { m_underLine = value; }
        }

        public BeText(string text,
            int fontSize,BeColor color,
            bool isBold,bool isItalic,
            UnderlineValues underLine)
        {
            m_text = text;
            m_fontSize = fontSize;
            m_color = color;
            m_isBold = isBold;
            m_isItalic = isItalic;
            m_underLine = underLine;
        }

        public BeText(string text)
        {
            this.m_text = text;
        }

        public BeText() { }

        #region IBeParagraphContent 成员

        public OpenXmlElement Create()
        {
            Run rn = new Run();
            // Every run is tagged with the same revision id, taken from WordWrapper.CommonRSID.
            rn.RsidRunProperties = WordWrapper.CommonRSID ;
            RunProperties rPr = new RunProperties();
            RunFonts rf = new RunFonts();
            rf.Hint = FontTypeHintValues.EastAsia;

            rPr.Append(rf);
            Color col = new Color();
            // The colour is written even when no colour was chosen, and its value comes from
            // BeConverter's mapping.
            col.Val = BeConverter.ColorToString(m_color);

            rPr.Append(col);
            // Word stores sizes in half-points, so 12 becomes "24". The complex-script size gets
            // the same value so that non-Latin text matches. A size of zero or less leaves both
            // elements out.
            if (m_fontSize > 0)
            {
                FontSize fz = new FontSize();
                fz.Val = (m_fontSize * 2).ToString();
                FontSizeComplexScript fzc = new FontSizeComplexScript();
                fzc.Val = (m_fontSize * 2).ToString();

                rPr.Append(fz);
                rPr.Append(fzc);
            }
            // Bold and italic go before the colour, the order the schema gives run properties.
            if (m_isBold)
            {
                Bold bold = new Bold();
                rPr.InsertBefore(bold, col);
            }
            if (m_isItalic)
            {
                Italic italic = new Italic();
                rPr.InsertBefore(italic, col);
            }
            if (m_underLine != UnderlineValues.None)
            {
                Underline underLine = new Underline();
                underLine.Val = m_underLine;
                rPr.Append(underLine);
            }

            rn.Append(rPr);
            Text t = new Text();
            // Preserve keeps leading, trailing and repeated spaces in the text, which would
            // otherwise be dropped.
            t.Space = SpaceProcessingModeValues.Preserve;
            t.Text = m_text;
            rn.Append(t);
            return rn;
        }

        #endregion
    }
}
