/*
 * Unit tests for WordReport's building blocks. They call Create directly and inspect the returned
 * Open XML elements without writing any document. They cover table column and row spans, which run
 * properties a BeText writes, and which limits a BeMNary hides.
 */
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Math;
using DocumentFormat.OpenXml.Wordprocessing;
using WordReport;
using Xunit;
using Run = DocumentFormat.OpenXml.Wordprocessing.Run;
using RunProperties = DocumentFormat.OpenXml.Wordprocessing.RunProperties;

namespace BeReport.Tests
{
    public class WordReportTests
    {
        [Fact]
        public void TableSpansJoinColumnsAndContinueRows()
        {
            BeTable beTable = new BeTable();
            // The widths add up to 100, so the spanned cell's width is the sum 20+30=50 of its two
            // columns times 50, which gives 2500.
            beTable.ColumnWidths = new double[] { 20, 30, 50 };
            beTable.RowCount = 3;
            BeTableCell spanned = new BeTableCell("A");
            spanned.HorizontalSpan = 2;
            spanned.VerticalSpan = 2;
            // The list holds only real cells. A spans two columns and two rows, so row 0 holds A
            // and B, row 1 holds A's continuation and C, and row 2 holds D, E and F.
            beTable.Cells = new List<BeTableCell>
            {
                spanned, new BeTableCell("B"), new BeTableCell("C"),
                new BeTableCell("D"), new BeTableCell("E"), new BeTableCell("F")
            };

            TableRow[] rows = beTable.Create().Elements<TableRow>().ToArray();
            // The continuation cell is generated by the table, which is why row 1 has two cells
            // while only C is listed for it.
            Assert.Equal(new[] { 2, 2, 3 }, rows.Select(r => r.Elements<TableCell>().Count()));

            TableCellProperties first = rows[0].Elements<TableCell>().First().TableCellProperties;
            TableCellProperties below = rows[1].Elements<TableCell>().First().TableCellProperties;
            Assert.Equal(MergedCellValues.Restart, first.GetFirstChild<VerticalMerge>().Val.Value);
            // The continuation cell repeats the grid span and width of the cell it continues.
            Assert.Equal(MergedCellValues.Continue, below.GetFirstChild<VerticalMerge>().Val.Value);
            Assert.All(new[] { first, below }, p =>
            {
                Assert.Equal(2, p.GetFirstChild<GridSpan>().Val.Value);
                Assert.Equal("2500", p.GetFirstChild<TableCellWidth>().Width.Value);
            });
            // The continuation cell carries no text of its own.
            Assert.Equal(new[] { "", "C" }, rows[1].Elements<TableCell>().Select(c => c.InnerText));
            Assert.Equal(new[] { "D", "E", "F" }, rows[2].Elements<TableCell>().Select(c => c.InnerText));
            // The span ends after two rows, so row 2 has no merge marks.
            Assert.Empty(rows[2].Descendants<VerticalMerge>());
        }

        [Fact]
        public void TextWritesSizeColourAndUnderlineOnlyWhenSet()
        {
            // Size 12 is written as "24" half-points, and red as "FF0000".
            RunProperties styled = ((Run)new BeText("x", 12, BeColor.Red, true, false, UnderlineValues.Double).Create()).RunProperties;
            Assert.Equal("24", styled.FontSize.Val.Value);
            Assert.Equal("FF0000", styled.Color.Val.Value);
            Assert.Equal(UnderlineValues.Double, styled.Underline.Val.Value);
            Assert.NotNull(styled.Bold);
            // A false italic flag leaves the element out instead of writing it switched off.
            Assert.Null(styled.Italic);

            // The text-only constructor writes neither size nor underline.
            RunProperties plain = ((Run)new BeText("y").Create()).RunProperties;
            Assert.Null(plain.FontSize);
            Assert.Null(plain.Underline);
            // Colour is written even for black.
            Assert.Equal("000000", ((Run)new BeText("z", 0, BeColor.Black, false, false, UnderlineValues.None).Create()).RunProperties.Color.Val.Value);
        }

        [Fact]
        public void NaryHidesOnlyMissingLimits()
        {
            // Create returns a list whose first element is the Nary. Null limits switch on both
            // hide flags, and an empty sub argument is still written.
            Nary hidden = (Nary)new BeMNary(new BeMNormal("a"), null, null).Create()[0];
            NaryProperties hiddenProps = hidden.GetFirstChild<NaryProperties>();
            Assert.Equal(BooleanValues.On, hiddenProps.GetFirstChild<HideSubArgument>().Val.Value);
            Assert.Equal(BooleanValues.On, hiddenProps.GetFirstChild<HideSuperArgument>().Val.Value);
            Assert.Equal("", hidden.GetFirstChild<SubArgument>().InnerText);

            // Giving only the lower limit hides just the upper one, and the base holds the summed
            // term.
            Nary shown = (Nary)new BeMNary(new BeMNormal("a"), new BeMNormal("i=1"), null).Create()[0];
            NaryProperties shownProps = shown.GetFirstChild<NaryProperties>();
            Assert.Null(shownProps.GetFirstChild<HideSubArgument>());
            Assert.NotNull(shownProps.GetFirstChild<HideSuperArgument>());
            Assert.Equal("i=1", shown.GetFirstChild<SubArgument>().InnerText);
            Assert.Equal("a", shown.GetFirstChild<Base>().InnerText);
        }
    }
}
