/*
 * Describes one table cell and builds a word-processing TableCell holding a single paragraph. The
 * width, text direction, spans and vertical alignment become cell properties. Horizontal alignment
 * is stored on the content paragraph instead. Create first builds the cell properties, then the
 * paragraph. It then adds fixed spacing and a zero first-line indent to the properties element
 * that BeParagraph.Create always emits.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;

namespace WordReport
{
    public class BeTableCell
    {
        private BeParagraph m_content = new BeParagraph();
        /// <summary>
        /// Written as a Pct width. In OOXML a bare number of that type counts fiftieths of a
        /// percent, so 5000 fills the table width and the default 100 is 2%.
        /// </summary>
        private uint m_width = 100;
        private DocumentFormat.OpenXml.Wordprocessing.TableVerticalAlignmentValues m_verAligment;
        /// <summary>
        /// A span of 1 means no merge.
        /// </summary>
        private int m_horizontalSpan = 1;
        private int m_verticalSpan = 1;
        private TextDirectionValues m_textDirection;

        public BeParagraph Content
        {
            get { return m_content; }
            set { m_content = value; }
        }

        public uint Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        public DocumentFormat.OpenXml.Wordprocessing.TextDirectionValues TextDirection
        {
            get { return m_textDirection; }
            set { m_textDirection = value; }
        }
        
        /// <summary>
        /// Stored on the content paragraph, not on the cell. Replacing Content afterwards drops a
        /// value set earlier.
        /// </summary>
        public JustificationValues HorAligment
        {
            get { return m_content.HorAligment; }
            set { m_content.HorAligment = value; }
        }

        public DocumentFormat.OpenXml.Wordprocessing.TableVerticalAlignmentValues VerAligment
        {
            get { return m_verAligment; }
            set { m_verAligment = value; }
        }

        public int HorizontalSpan
        {
            get { return m_horizontalSpan; }
            set { m_horizontalSpan = value; }
        }

        public int VerticalSpan
        {
            get { return m_verticalSpan; }
            set { m_verticalSpan = value; }
        }

        public BeTableCell ()
        {

        }

        /// <summary>
        /// The text item is added to the cell's default paragraph with the automatic color.
        /// </summary>
        public BeTableCell(string text)
            : this(text, BeColor.Automatic)
        {
        }

        /// <summary>
        /// The text item is added to the cell's default paragraph with the given color.
        /// </summary>
        public BeTableCell(string text, BeColor color)
        {
            BeText bText = new BeText ();
            bText.Text = text;
            bText.Color = color;
            m_content.AddContent(bText);
        }

        public TableCell Create()
        {
            TableCell cell = new TableCell();

            TableCellProperties cellProperty = new TableCellProperties();
            TableCellWidth cellWidth = new TableCellWidth();
            cellWidth.Width = m_width.ToString();
            cellWidth.Type = TableWidthUnitValues.Pct;
            cellProperty.Append(cellWidth);

            // Always written, even when the field still holds its default value.
            TextDirection textDirection = new TextDirection();
            textDirection.Val = m_textDirection;
            cellProperty.Append(textDirection);

            // Any vertical span above 1 writes a Restart merge mark, which starts a merged region
            // that the continuation cells below join; the number itself is not written. Like the
            // grid span, it goes right after the width, where the schema places both.
            if (m_verticalSpan > 1)
            {
                VerticalMerge verticalMerge = new VerticalMerge();
                verticalMerge.Val = MergedCellValues.Restart;
                cellProperty.InsertAfter(verticalMerge, cellWidth);
            }

            // For example, a span of 3 makes the cell cover three grid columns.
            if (m_horizontalSpan > 1)
            {
                GridSpan gridSpan = new GridSpan();
                gridSpan.Val = m_horizontalSpan;
                cellProperty.InsertAfter(gridSpan, cellWidth);
            }

            // Always written, like the text direction.
            TableCellVerticalAlignment vertAligment = new TableCellVerticalAlignment();
            vertAligment.Val = m_verAligment;
            cellProperty.Append(vertAligment);

            Paragraph p = m_content.Create();
            // This element is always present, because BeParagraph.Create appends one before any
            // content. Spacing and indent land after any style and before any justification in it.
            ParagraphProperties property = p.GetFirstChild<ParagraphProperties>();
            SpacingBetweenLines spacing = new SpacingBetweenLines();
            // Values are in twentieths of a point, so 60 gives 3 pt above and below the cell text.
            spacing.Before = "60";
            spacing.After = "60";
            property.InsertAfter(spacing, property.ParagraphStyleId);
            Indentation indent = new Indentation();
            // Overrides any first-line indent from the paragraph style, so cell text starts at the
            // cell edge.
            indent.FirstLine = "0"; //back to 0 position
            property.InsertAfter(indent, spacing);

            // Properties come before the paragraph, the child order a table cell requires.
            cell.Append(cellProperty);
            cell.Append(p);

            return cell;
        }
    }
}
