/*
 * Turns a list of cell objects into an Open XML table whose column widths are given in percent.
 * Setting ColumnWidths converts each percent into m_actualWidths, and Create writes one grid
 * column per entry, the table properties ahead of that grid, then RowCount rows. Cells are taken
 * from Cells in order, row by row and left to right. Positions covered by a vertical span get
 * generated continuation cells instead, so Cells must leave them out. ColumnWidths must be set
 * before Create.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;

namespace WordReport
{
    public class BeTable
    {
        double[] m_columnWidths;
        /// <summary>
        /// Converted widths, one per column, rebuilt on every ColumnWidths set; Create sums them
        /// for the table width and for merged cells.
        /// </summary>
        UInt32[] m_actualWidths;
        int m_rowCount;
        List<BeTableCell> m_cells;

        HorizontalAlignmentValues m_horAlignment = HorizontalAlignmentValues.Left;
        public HorizontalAlignmentValues HorAlignment
        {
            get
            {
                return m_horAlignment;
            }
            set
            {
                m_horAlignment = value;
            }
        }

        public double[] ColumnWidths
        {
            get
            {
                return m_columnWidths;
            }
            set
            {
                m_columnWidths = value;

                m_actualWidths = new UInt32[m_columnWidths.Length];
                for (int c = 0; c < m_actualWidths.Length; c++)
                {
                    m_actualWidths[c] = BeConverter.PercentToFiftieths(m_columnWidths[c]);
                }
            }
        }

        public int RowCount
        {
            get
            {
                return m_rowCount;
            }
            set
            {
                m_rowCount = value;
            }
        }
        public List<BeTableCell> Cells
        {
            get
            {
                return m_cells;
            }
            set
            {
                m_cells = value;
            }
        }


        public BeTable()
        {

        }

        public Table Create()
        {
            Table table = new Table();
            TableGrid tableGrid = new TableGrid();

            UInt32 tableWidth = 0;
            // tableWidth ends as the sum of all column widths and is written as a Pct width, which
            // Open XML counts in fiftieths of a percent.
            foreach (UInt32 columnWidth in m_actualWidths)
            {
                tableWidth += columnWidth;

                GridColumn gridColumn = new GridColumn();
                gridColumn.Width = columnWidth.ToString();
                tableGrid.Append(gridColumn);
            }


            table.Append(tableGrid);

            TableProperties tableProperties = new TableProperties();
            tableProperties.Append(
                new TableStyle() { Val = "TableGrid" });
            tableProperties.Append(
                new TableWidth() { Width = tableWidth.ToString(), Type = TableWidthUnitValues.Pct });
            tableProperties.Append(
                new TableLayout() { Type = TableLayoutValues.Fixed });
            tableProperties.Append(
                new TableLook() { Val = "04A0" });
            // Left writes nothing and keeps the default placement; any other value is written as
            // the X alignment of a table position element, which follows the style.
            if (m_horAlignment != HorizontalAlignmentValues.Left)
            {
                tableProperties.InsertAfter(
                    new TablePositionProperties() { TablePositionXAlignment = m_horAlignment },
                    tableProperties.GetFirstChild<TableStyle>());
            }
            // The properties precede the grid in a table.
            table.PrependChild(tableProperties);

            int colCount = m_actualWidths.Length;
            int cellCounter = 0;
            BeTableCell cell = null;
            // For each column, the cell whose vertical span covers it and the last row that span
            // reaches; -1 means no span.
            BeTableCell[] vSpans = new BeTableCell[colCount];
            int[] vSpanMaxRowIndices = new int[colCount];

            for(int c = 0; c < colCount; c++)
            {
                vSpans[c] = null;
                vSpanMaxRowIndices[c] = -1;
            }

            BeTableCell[] cells = m_cells.ToArray();


            int hSpan = 0;
            UInt32 width = 0;
            for (int r = 0; r < m_rowCount; r++)
            {
                TableRow tableRow = new TableRow();
                tableRow.RsidTableRowAddition = WordWrapper.CommonRSID;
                tableRow.RsidTableRowProperties = WordWrapper.CommonRSID;

                for (int c = 0; c < colCount; c++)
                {
                    // Entries are never cleared; once r passes the stored last row, the bound
                    // alone stops them applying.
                    if (r <= vSpanMaxRowIndices[c] && vSpans[c] != null)
                    {
                        cell = vSpans[c];
                        // The continuation copies the spans and width so it lines up with the cell
                        // above; its created properties carry the Restart mark of a spanned cell,
                        // which the next lines turn into Continue.
                        BeTableCell vSpanCont = new BeTableCell()
                        {
                            HorizontalSpan = cell.HorizontalSpan,
                            VerticalSpan = cell.VerticalSpan,
                            Width = cell.Width
                        };
                        TableCell tCell = vSpanCont.Create();
                        TableCellProperties tcp = tCell.GetFirstChild<TableCellProperties>();
                        VerticalMerge vMerge = tcp.GetFirstChild<VerticalMerge>();
                        vMerge.Val = MergedCellValues.Continue;

                        tableRow.Append(tCell);
                        // Skips the other columns the spanned cell covers; the loop's own
                        // increment adds the last one.
                        c += cell.HorizontalSpan - 1;
                    }
                    else
                    {
                        // Throws if Cells holds fewer entries than there are uncovered positions.
                        cell = cells[cellCounter];
                        if (cell.VerticalSpan > 1)
                        {
                            vSpans[c] = cell;
                            // Example: a cell in row 0 with VerticalSpan 2 covers rows 0 and 1, so
                            // the stored last row is 0 + 2 - 1 = 1.
                            vSpanMaxRowIndices[c] = r + cell.VerticalSpan - 1;
                        }


                        hSpan = cell.HorizontalSpan;
                        width = m_actualWidths[c];

                        // Sums the widths of the columns the cell spans and moves c past them. For
                        // example, widths 1000, 1500, 2500 with HorizontalSpan 2 from column 0
                        // give 2500, and c ends at 1. A span running past the last column throws
                        // here.
                        for (int ch = 1; ch < hSpan; ch++ )
                        {
                            c++;
                            width += m_actualWidths[c];
                        }

                        cell.Width = width;
                        tableRow.Append(cell.Create());
                        cellCounter++;
                    }
                }

                table.Append(tableRow);
            }

            return table;
        }
    }
}
