/*
 * Collects paragraph content items in the order they are added, then builds a word-processing
 * Paragraph from them. The style and horizontal alignment are stored and written into the
 * paragraph properties only when they differ from their "none" or Left values. Create always adds
 * a properties element first and then appends each item's own output in list order. Each call
 * builds a new Paragraph from the current list, so contents can be changed between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;

namespace WordReport
{
    public class BeParagraph
    {
        private JustificationValues m_horAligment;
        private ParagraphStyleTypes m_paraStyle;

        public JustificationValues HorAligment
        {
            get { return m_horAligment; }
            set { m_horAligment = value; }
        }

        public ParagraphStyleTypes ParaStyle
        {
            get { return m_paraStyle; }
            set { m_paraStyle = value; }
        }
        /// <summary>
        /// Items are kept in insertion order, and Create emits them in that order.
        /// </summary>
        private List<IBeParagraphContent> m_contents = new List<IBeParagraphContent>();

        public BeParagraph()
        {
        }

        /// <summary>
        /// Starts the paragraph with one plain text item holding the given text.
        /// </summary>
        public BeParagraph(string text,
                        ParagraphStyleTypes paraStyle,
                        JustificationValues horAligment)
        {
            BeText bText = new BeText();
            bText.Text = text;
            this.AddContent(bText);
            m_paraStyle = paraStyle;
            m_horAligment = horAligment;
        }

        public void AddContent(IBeParagraphContent content)
        {
            m_contents.Add(content);
        }

        public void AddContent (string text, int fontSize, BeColor color, bool isBold,
                                bool isItalic, UnderlineValues underLine)
        {
            BeText beText = new BeText(text, fontSize, color, isBold, isItalic, underLine);
            m_contents.Add(beText);
        }

        public void AddContent(string text)
        {
            BeText beText = new BeText(text);
            m_contents.Add(beText);
        }

        /// <summary>
        /// Valid indexes are 0 to Count-1. For example, with 3 items, index 3 or -1 throws here
        /// before the list is touched.
        /// </summary>
        public void RemoveContentAt(int index)
        {
            if (index < 0 || index > m_contents.Count - 1)
            {
                throw new ArgumentOutOfRangeException ("index");
            }
            m_contents.RemoveAt(index);
        }

        public void ClearContent()
        {
            m_contents.Clear();
        }

        public Paragraph Create()
        {
            Paragraph paragraph = new Paragraph();
            // All four revision ids take the one shared value WordWrapper.CommonRSID.
            paragraph.RsidParagraphMarkRevision = WordWrapper.CommonRSID;
            paragraph.RsidParagraphAddition = WordWrapper.CommonRSID;
            paragraph.RsidParagraphProperties = WordWrapper.CommonRSID;
            paragraph.RsidRunAdditionDefault = WordWrapper.CommonRSID;

            ParagraphProperties properties = new ParagraphProperties();

            // The _ member means no style. Any other member's name is written as the style id, so
            // member names must match style ids defined in the document.
            if (m_paraStyle != ParagraphStyleTypes ._)
            {
                ParagraphStyleId paraStyleId = new ParagraphStyleId();
                paraStyleId.Val = m_paraStyle.ToString();
                properties.Append(paraStyleId);
            }

            // Left writes nothing, leaving default alignment. Any other value adds a Justification
            // element.
            if (m_horAligment != DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left)
            {
                Justification just = new Justification();
                just.Val = m_horAligment;
                properties.Append(just);
            }

            // Appended even when empty, so every built paragraph starts with a properties element.
            // BeTableCell relies on this when it adds spacing to it.
            paragraph.Append(properties);

            // Each content item returns one element, appended after the properties.
            foreach (IBeParagraphContent content in m_contents)
            {
                paragraph.Append(content.Create());
            }          

            return paragraph;
        }
    }
}
