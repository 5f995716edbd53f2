/*
 * Wraps one Word document on disk. Create makes the package with an empty body and a styles part
 * that defines every style id the library writes; the Add methods append paragraphs, formulas,
 * tables and page breaks to the body in call order; Save writes the document and Close closes the
 * file.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace WordReport
{
    public class WordWrapper : IDisposable
    {
        /// <summary>
        /// The one revision id written on every paragraph, run and table row.
        /// </summary>
        private static string m_commonRSID = "00B45E7A";

        private string m_fileName;
        private WordprocessingDocument m_document;
        private Body m_body;

        public static string CommonRSID
        {
            get { return m_commonRSID; }
        }

        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        public void Create()
        {
            m_document = WordprocessingDocument.Create(m_fileName, WordprocessingDocumentType.Document);
            MainDocumentPart mainPart = m_document.AddMainDocumentPart();
            m_body = new Body();
            mainPart.Document = new Document(m_body);

            StyleDefinitionsPart stylePart = mainPart.AddNewPart<StyleDefinitionsPart>();
            stylePart.Styles = CreateStyles();
        }

        /// <summary>
        /// One paragraph style per ParagraphStyleTypes member except _ and TableNormal, Normal being
        /// the default; TableNormal is the default table style and TableGrid adds single borders.
        /// </summary>
        private static Styles CreateStyles()
        {
            Styles styles = new Styles();
            foreach (ParagraphStyleTypes type in Enum.GetValues(typeof(ParagraphStyleTypes)))
            {
                if (type == ParagraphStyleTypes._ || type == ParagraphStyleTypes.TableNormal)
                {
                    continue;
                }

                Style style = new Style() { Type = StyleValues.Paragraph, StyleId = type.ToString() };
                style.Append(new StyleName() { Val = type.ToString() });
                StyleRunProperties runProps = new StyleRunProperties();
                if (type == ParagraphStyleTypes.Normal)
                {
                    style.Default = true;
                }
                else
                {
                    style.Append(new BasedOn() { Val = "Normal" });
                    style.Append(new NextParagraphStyle() { Val = "Normal" });
                    runProps.Append(new Bold());
                }

                if (type == ParagraphStyleTypes.Title)
                {
                    style.Append(new StyleParagraphProperties(
                        new Justification() { Val = JustificationValues.Center }));
                    runProps.Append(new FontSize() { Val = "44" });
                }
                else if (type >= ParagraphStyleTypes.Heading1 && type <= ParagraphStyleTypes.Heading9)
                {
                    int level = type - ParagraphStyleTypes.Heading1;
                    style.Append(new StyleParagraphProperties(
                        new KeepNext(),
                        new SpacingBetweenLines() { Before = "240", After = "120" },
                        new OutlineLevel() { Val = level }));
                    runProps.Append(new FontSize() { Val = Math.Max(32 - 4 * level, 22).ToString() });
                }
                style.Append(runProps);
                styles.Append(style);
            }

            Style tableNormal = new Style() { Type = StyleValues.Table, StyleId = "TableNormal", Default = true };
            tableNormal.Append(new StyleName() { Val = "Normal Table" });
            styles.Append(tableNormal);

            Style tableGrid = new Style() { Type = StyleValues.Table, StyleId = "TableGrid" };
            tableGrid.Append(new StyleName() { Val = "Table Grid" });
            tableGrid.Append(new BasedOn() { Val = "TableNormal" });
            tableGrid.Append(new StyleTableProperties(new TableBorders(
                new TopBorder() { Val = BorderValues.Single, Size = 4 },
                new LeftBorder() { Val = BorderValues.Single, Size = 4 },
                new BottomBorder() { Val = BorderValues.Single, Size = 4 },
                new RightBorder() { Val = BorderValues.Single, Size = 4 },
                new InsideHorizontalBorder() { Val = BorderValues.Single, Size = 4 },
                new InsideVerticalBorder() { Val = BorderValues.Single, Size = 4 })));
            styles.Append(tableGrid);

            return styles;
        }

        public void AddParagraph(string text)
        {
            AddParagraph(text, ParagraphStyleTypes._);
        }

        public void AddParagraph(string text, ParagraphStyleTypes style)
        {
            AddParagraph(text, style, JustificationValues.Left);
        }

        public void AddParagraph(string text, ParagraphStyleTypes style, JustificationValues alignment)
        {
            AddParagraph(new BeParagraph(text, style, alignment));
        }

        public void AddParagraph(BeParagraph paragraph)
        {
            m_body.Append(paragraph.Create());
        }

        /// <summary>
        /// The formula goes into a paragraph of its own.
        /// </summary>
        public void AddMath(BeMath math)
        {
            BeParagraph paragraph = new BeParagraph();
            paragraph.AddContent(math);
            AddParagraph(paragraph);
        }

        public void AddTable(BeTable table)
        {
            m_body.Append(table.Create());
        }

        public void AddBreakPage()
        {
            m_body.Append(new Paragraph(new Run(new Break() { Type = BreakValues.Page })));
        }

        public void Save()
        {
            m_document.Save();
        }

        public void Close()
        {
            Dispose();
        }

        /// <summary>
        /// Releases the file if it is still open, so it is safe after Close.
        /// </summary>
        public void Dispose()
        {
            if (m_document != null)
            {
                m_document.Dispose();
                m_document = null;
            }
        }
    }
}
