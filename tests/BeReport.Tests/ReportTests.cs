/*
 * End-to-end tests that run the BeReport program's entry point on sample data files, then reopen
 * the .docx it wrote and check it. Run builds the same three arguments the command line takes.
 * Variant copies a sample with one line swapped in order to reach other branches. ReadBody
 * validates the package against the Open XML schema, collects the defined style ids and returns a
 * detached copy of the body. The assertions compare top-level paragraph texts, paragraph style
 * ids, page breaks, table cell texts and vertical merges with values that follow from each sample.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BeReport;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using PreSubSuper = DocumentFormat.OpenXml.Math.PreSubSuper;
using Radical = DocumentFormat.OpenXml.Math.Radical;

// The math classes share one lazily built font element, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BeReport.Tests
{
    public class ReportTests
    {
        private static string Sample(string name)
        {
            // Samples are looked up in a samples folder under the test output directory.
            return Path.Combine(AppContext.BaseDirectory, "samples", name);
        }

        private static string TempFile(string extension)
        {
            // A GUID in "N" format gives 32 hex digits without hyphens, so every call gets a fresh
            // name. The files are not deleted afterwards.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>
        /// A copy of a sample whose line number <paramref name="line"/> is replaced.
        /// </summary>
        private static string Variant(string sample, int line, string text)
        {
            string[] lines = File.ReadAllLines(Sample(sample));
            // The index is zero-based, so 3 replaces the fourth line of the sample. An index past
            // the end throws IndexOutOfRangeException.
            lines[line] = text;
            string path = TempFile(".txt");
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Starts BeReport's Main as the command line does: report type, data file, report file.
        /// </summary>
        private static string Run(ReporterType type, string dataFile)
        {
            string report = TempFile(".docx");
            // The enum is cast to its number, so FRICTION_PILE becomes "1".
            string[] args = new[] { ((int)type).ToString(), dataFile, report };
            // Main is static, hence the null target. args is wrapped in an object array so that it
            // arrives as one string[] parameter. Exceptions from Main surface wrapped in
            // TargetInvocationException.
            typeof(ReporterInterface).Assembly.EntryPoint.Invoke(null, new object[] { args });
            return report;
        }

        private static Body ReadBody(string docx, List<string> styleIds)
        {
            // Opened read-only, so checking a report never changes it.
            using (WordprocessingDocument doc = WordprocessingDocument.Open(docx, false))
            {
                // Every report keeps to the schema's element order and values.
                Assert.Empty(new OpenXmlValidator().Validate(doc).Select(e => e.Path.XPath + ": " + e.Description));
                MainDocumentPart part = doc.MainDocumentPart;
                // Collected so that tests can check that every style the body references is
                // defined. A style without an id would throw here.
                styleIds.AddRange(part.StyleDefinitionsPart.Styles.Elements<Style>().Select(s => s.StyleId.Value));
                // A deep clone keeps the body usable after the using block disposes the package.
                return (Body)part.Document.Body.CloneNode(true);
            }
        }

        private static Body ReadBody(string docx)
        {
            return ReadBody(docx, new List<string>());
        }

        private static List<string> Texts(Body body)
        {
            // Only top-level paragraphs are listed, so table text is excluded. InnerText joins
            // runs and math text without separators, which is why a fraction unit reads as "kNm3".
            return body.Elements<Paragraph>().Select(p => p.InnerText).ToList();
        }

        private static string StyleOf(Body body, string text)
        {
            // First throws when no paragraph has exactly this text. A paragraph without properties
            // or a style id fails with NullReferenceException.
            return body.Elements<Paragraph>().First(p => p.InnerText == text).ParagraphProperties.ParagraphStyleId.Val.Value;
        }

        private static string[][] Rows(Table table)
        {
            // Continuation cells of a vertical merge give "".
            return table.Elements<TableRow>().Select(r => r.Elements<TableCell>().Select(c => c.InnerText).ToArray()).ToArray();
        }

        [Fact]
        public void TestPageWritesStyledTextTablesAndFormulas()
        {
            // The TEST report is given "_" as its data file.
            string report = Run(ReporterType.TEST, "_");

            List<string> styleIds = new List<string>();
            Body body = ReadBody(report, styleIds);
            Assert.Equal("Title", StyleOf(body, "示例工程K78+5241号墩盖梁计算书"));
            Assert.Equal("Caption", StyleOf(body, "表1--原始数据表"));
            // Every style id the body references must be one that the styles part defines.
            Assert.All(body.Descendants<ParagraphStyleId>(), id => Assert.Contains(id.Val.Value, styleIds));
            Assert.Contains("TableGrid", styleIds);
            // Exactly one page break in the whole body.
            Assert.Single(body.Descendants<Break>(), b => b.Type.Value == BreakValues.Page);

            Table[] tables = body.Elements<Table>().ToArray();
            Assert.Equal(2, tables.Length);
            // Index 1 is the first row after the header row.
            Assert.Equal(new[] { "公路-I级", "公路-I级", "3.00", "3" }, Rows(tables[0])[1]);
            Assert.Equal(45, Rows(tables[1]).Length);

            Assert.Contains("A=15+3", Texts(body));
            // Radical children must appear in schema order: properties, degree, then base.
            Assert.All(body.Descendants<Radical>(), r =>
                Assert.Equal(new[] { "radPr", "deg", "e" }, r.ChildElements.Select(e => e.LocalName)));
            // The body holds exactly one pre-sub-superscript, with its children in schema order.
            Assert.Equal(new[] { "sPrePr", "sub", "sup", "e" },
                body.Descendants<PreSubSuper>().Single().ChildElements.Select(e => e.LocalName));
        }

        [Fact]
        public void FrictionPileReportShowsDataPileEndLayerAndLayerLimits()
        {
            string report = Run(ReporterType.FRICTION_PILE, Sample("friction_pile.txt"));

            Body body = ReadBody(report);
            List<string> texts = Texts(body);
            Assert.Contains("示例大桥1号墩摩擦桩桩长计算书", texts);
            Assert.Contains("（1）桩顶作用力：N=2800.00 kN", texts);
            Assert.Contains("所采用的钻孔资料为：ZK12", texts);
            Assert.Equal("Caption", StyleOf(body, "表1. 桩位处土层参数"));
            // The pile end lies in layer 3, whose fa0 and k2 are quoted.
            Assert.Contains("[fa0]=200  kPa", texts);
            Assert.Contains("k2=3.0", texts);
            Assert.Contains("Ra=4254.22 kN", texts);

            string[][] rows = Rows(body.Elements<Table>().Single());
            Assert.Equal(5, rows.Length);
            // rows[3] is the third data row, which is the pile end layer.
            Assert.Equal(new[] { "3", "30.0", "细砂", "19.5", "200", "45", "透水", "3.0", "1150" }, rows[3]);
            // The limit column holds each layer's qrMax, not its qrk (800, 900, 1100, 1500).
            Assert.Equal(new[] { "900", "1000", "1150", "1450" }, rows.Skip(1).Select(r => r[8]));
        }

        /// <summary>
        /// Each case replaces the fourth sample line with a result row. The comparison text uses a
        /// full-width less-than sign, and the verdict colour is a hex RGB value: black when the
        /// bearing capacity suffices, red when it does not.
        /// </summary>
        [Theory]
        [InlineData("980.02,4254.22,3209.36,32.56,40.0,39.0", "Ra≥R", "桩基承载力满足要求", "000000")]
        [InlineData("980.02,3000.00,3209.36,-6.52,40.0,39.0", "Ra＜R", "桩基承载力不满足要求", "FF0000")]
        public void VerdictComparesRaWithR(string resultRow, string comparison, string verdict, string color)
        {
            string report = Run(ReporterType.FRICTION_PILE, Variant("friction_pile.txt", 3, resultRow));

            Body body = ReadBody(report);
            Assert.Contains(comparison, Texts(body));
            Paragraph paragraph = body.Elements<Paragraph>().Single(p => p.InnerText == verdict);
            // The verdict paragraph must carry exactly one colour element.
            Assert.Equal(color, paragraph.Descendants<Color>().Single().Val.Value);
        }

        [Fact]
        public void PileEndLayerOutsideSoilListLeavesLayerValuesEmpty()
        {
            // Layer 9 does not exist among the sample's four soil layers. The report must still be
            // written, with the layer values left empty.
            string report = Run(ReporterType.FRICTION_PILE, Variant("friction_pile.txt", 4, "9,ZK12"));

            List<string> texts = Texts(ReadBody(report));
            Assert.Contains("通过计算得出桩端支承在第9层土内。", texts);
            // Empty values leave the separating spaces in place, such as the two spaces before
            // kPa.
            Assert.Contains("[fa0]=  kPa", texts);
            Assert.Contains("k2=", texts);
        }

        [Fact]
        public void BentCapReportWritesTitlesTablesAndMergesRepeatedFirstCells()
        {
            string report = Run(ReporterType.BENT_CAP, Sample("bent_cap.txt"));

            Body body = ReadBody(report);
            List<string> texts = Texts(body);
            Assert.Equal("Title", StyleOf(body, "示例工程K12+300号墩盖梁计算书"));
            Assert.Contains("编制人：张工", texts);
            Assert.Contains("表-2 控制截面内力", texts);
            // The conclusion is the last top-level paragraph.
            Assert.Equal("结论：盖梁正截面抗弯与斜截面抗剪承载力均满足要求。", texts.Last());
            Assert.Single(body.Descendants<Break>(), b => b.Type.Value == BreakValues.Page);

            Table[] tables = body.Elements<Table>().ToArray();
            Assert.Equal(new[] { "盖梁", "12.00", "1.80", "1.60" }, Rows(tables[0])[1]);
            string[][] rows = Rows(tables[1]);
            Assert.Equal(new[] { "支点", "基本组合", "-2350.6", "1820.4" }, rows[1]);
            // The first cell is empty because it continues the merge started by the row above.
            Assert.Equal(new[] { "", "短期组合", "-1650.2", "1275.3" }, rows[2]);

            // 支点 and 跨中 each start a merge that the row below continues.
            MergedCellValues?[] merges = tables[1].Elements<TableRow>()
                .Select(r => r.GetFirstChild<TableCell>().TableCellProperties.GetFirstChild<VerticalMerge>()?.Val.Value)
                .ToArray();
            // The header row has no VerticalMerge, so the ?. gives null there.
            Assert.Equal(new MergedCellValues?[] { null, MergedCellValues.Restart, MergedCellValues.Continue,
                MergedCellValues.Restart, MergedCellValues.Continue }, merges);
        }

        [Fact]
        public void SinkingPileReportShowsHeadingsAndSoilTable()
        {
            string report = Run(ReporterType.SINKING_PILE, Sample("sinking_pile.txt"));

            Body body = ReadBody(report);
            List<string> texts = Texts(body);
            Assert.Contains("示例大桥2号墩沉桩桩长计算书", texts);
            // The section headings use the Heading1 and Heading2 styles that the styles part
            // defines.
            Assert.Equal("Heading1", StyleOf(body, "计算依据"));
            Assert.Equal("Heading2", StyleOf(body, "本桩基为沉桩。"));
            Assert.Equal("Caption", StyleOf(body, "表1. 桩位处土层参数"));
            Assert.Contains("（4）桩侧摩阻力影响系数：αi=0.9 ", texts);
            Assert.Contains("钢筋混凝土重度  Gb=26 kNm3", texts);
            Assert.Contains("Ra=1065.91 kN", texts);
            Assert.Contains("桩基承载力满足要求", texts);

            string[][] rows = Rows(body.Elements<Table>().Single());
            // One header row plus one row per soil layer.
            Assert.Equal(4, rows.Length);
            Assert.Equal(new[] { "3", "20.0", "细砂", "19.5", "45", "3000", "透水" }, rows[3]);
        }

        [Fact]
        public void SocketedPileReportShowsRockStrengthAndVerdict()
        {
            string report = Run(ReporterType.SOCKETED_PILE, Sample("socketed_pile.txt"));

            Body body = ReadBody(report);
            List<string> texts = Texts(body);
            Assert.Contains("示例大桥3号墩嵌岩桩桩长计算书", texts);
            Assert.Contains("本桩基为嵌岩桩。", texts);
            Assert.Contains("钢筋混凝土重度  Gb=26 kNm3", texts);
            Assert.Equal("Caption", StyleOf(body, "表1. 桩位处土层参数"));
            Assert.Contains("Ra=16672.44 kN", texts);
            Assert.Contains("桩基承载力满足要求", texts);

            string[][] rows = Rows(body.Elements<Table>().Single());
            // Rock layers take the same seven columns as the soil layers in the sinking pile
            // table.
            Assert.Equal(new[] { "3", "20.0", "中风化砂岩", "24.0", "10000", "200", "不透水" }, rows[3]);
        }
    }
}
