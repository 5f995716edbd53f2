/*
 * Builds a fixed sample Word document with WordWrapper, exercising its features in one pass. The
 * document has a cover page with a title and signature lines, headings and plain text, a captioned
 * small table, and one paragraph of differently colored and styled text runs. It also has a large
 * table with merged cells and a set of math expressions. CreateReport drives everything, and
 * AddOriginalTable, AddNewTable and AddMath append to the same m_wordDoc, so they must run between
 * Create and Save. The saved file is then opened through the shell.
 */
using System;
using System.Collections.Generic;
using WordReport;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Math;
using JustificationValues = DocumentFormat.OpenXml.Wordprocessing.JustificationValues;
using HorizontalAlignmentValues = DocumentFormat.OpenXml.Wordprocessing.HorizontalAlignmentValues;

namespace BeReport
{
    public class TestWord : IDisposable
    {
        /// <summary>
        /// Created by CreateReport; Dispose uses it without a null check, so CreateReport must have
        /// run first.
        /// </summary>
        private WordReport.WordWrapper m_wordDoc;
        private string m_fileName;
        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }
        private string m_dataFileName;
        public string DataFileName
        {
            get { return m_dataFileName; }
            set { m_dataFileName = value; }
        }

        public void CreateReport()
        {
            m_wordDoc = new WordReport.WordWrapper();
            m_wordDoc.FileName = m_fileName;
            m_wordDoc.Create();

            //添加空行
            for (int i = 0; i < 3; i++)
            {
                // Cover layout: three blank Title paragraphs, the title, three more blanks, then
                // the signature lines.
                m_wordDoc.AddParagraph("", ParagraphStyleTypes.Title);
            }
            m_wordDoc.AddParagraph("示例工程K78+5241号墩盖梁计算书", ParagraphStyleTypes.Title);
            for (int i = 0; i < 3; i++)
            {
                m_wordDoc.AddParagraph("", ParagraphStyleTypes.Title);
            }

            //编制人
            BeParagraph para = new BeParagraph();
            // Centering is set on the paragraph; AddContent adds one run with size 12 and
            // dark-blue color.
            para.HorAligment = JustificationValues.Center;
            para.AddContent("编制人：桥梁大师", 12, BeColor.DarkBlue, true, false, UnderlineValues.None);
            m_wordDoc.AddParagraph(para);
            m_wordDoc.AddParagraph("", ParagraphStyleTypes.Title);
            //审核人
            para = new BeParagraph();
            // A fresh BeParagraph is built for each signature line rather than appending a second
            // run to the first.
            para.HorAligment = JustificationValues.Center;
            para.AddContent("审核人：桥梁大师", 12, BeColor.DarkBlue, true, false, UnderlineValues.None);
            m_wordDoc.AddParagraph(para);

            //添加空行
            for (int i = 0; i < 5; i++)
            {
                // Five blank Title paragraphs push the date line further down the cover page.
                m_wordDoc.AddParagraph("", ParagraphStyleTypes.Title);
            }

            //编制日期
            para = new BeParagraph();
            para.HorAligment = JustificationValues.Center;
            // The date uses the current culture's short-date format, so its text varies with
            // machine settings.
            DateTime now = DateTime.Now;
            string sDate = string.Format("编制日期：{0}", now.ToShortDateString());
            para.AddContent(sDate, 11, BeColor.DarkBlue, true, false, UnderlineValues.None);
            m_wordDoc.AddParagraph(para);

            // Ends the cover page, so the headings below start on a new page.
            m_wordDoc.AddBreakPage();

            //计算资料
            m_wordDoc.AddParagraph("计算资料", ParagraphStyleTypes.Heading1);

            //编制依据
            m_wordDoc.AddParagraph("编制依据", ParagraphStyleTypes.Heading2);
            // Plain Normal-style paragraphs listing reference documents under the Heading2.
            m_wordDoc.AddParagraph("《公路桥涵设计通用规范》（JTG D60-2004）");
            m_wordDoc.AddParagraph("《公路钢筋混凝土及预应力混凝土桥涵设计规范》（JTG D62-2004）");
            m_wordDoc.AddParagraph("《公路桥涵地基与基础设计规范》（JTG D63-2007）");

            //原始数据
            m_wordDoc.AddParagraph("表1--原始数据表", ParagraphStyleTypes.Caption, JustificationValues.Center);
            // The caption was added just above as its own centered Caption paragraph, so it sits
            // before the table.
            this.AddOriginalTable();

            m_wordDoc.AddParagraph("Heading 1 tt", ParagraphStyleTypes.Heading1);
            m_wordDoc.AddParagraph("Normal contents");
            m_wordDoc.AddParagraph("Heading 2 tt", ParagraphStyleTypes.Heading2);
            m_wordDoc.AddParagraph("Normal contents");
            m_wordDoc.AddParagraph("Heading 2 tt", ParagraphStyleTypes.Heading2);
            m_wordDoc.AddParagraph("Normal contents");

            // One paragraph built from many BeText runs, each with its own color, size and style
            // flags, so they render side by side. Only the LightGreen run passes a size other than
            // 0.
            BeParagraph para2 = new BeParagraph();
            BeText text = new BeText("Automatic", 0, BeColor.Automatic, false, false, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", DardRed", 0, BeColor.DarkRed, false, false, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", Red", 0, BeColor.Red, false, false, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", Orange", 0, BeColor.Orange, false, false, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", Yellow", 0, BeColor.Yellow, false, false, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", LightGreen", 20, BeColor.LightGreen, false, false, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", Green", 0, BeColor.Green, false, false, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", LightBlue", 0, BeColor.LightBlue, false, false, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", Blue", 0, BeColor.Blue, false, false, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", DardBlue", 0, BeColor.DarkBlue, false, false, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", Purple", 0, BeColor.Purple, false, false, UnderlineValues.None);
            para2.AddContent(text);

            // Keeps the same color and varies the two boolean flags and the underline value one at
            // a time, then combines them.
            text = new BeText(", Bold", 0, BeColor.Purple, true, false, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", Italic", 0, BeColor.Purple, false, true, UnderlineValues.None);
            para2.AddContent(text);
            text = new BeText(", UnderLine", 0, BeColor.Purple, false, false, UnderlineValues.Single);
            para2.AddContent(text);

            text = new BeText(", Bold&Italic&Underline", 0, BeColor.Purple, true, true, UnderlineValues.Single);
            para2.AddContent(text);
            text = new BeText(", Bold&Italic&UnderlineDouble", 0, BeColor.Purple, true, true, UnderlineValues.Double);
            para2.AddContent(text);
            text = new BeText(", Bold&Italic&UnderlineWave", 0, BeColor.Purple, true, true, UnderlineValues.Wave);
            para2.AddContent(text);

            m_wordDoc.AddParagraph(para2);

            // Adds the merged-cell table, then an empty Heading1 paragraph, then the math samples.
            this.AddNewTable();

            m_wordDoc.AddParagraph("", ParagraphStyleTypes.Heading1);
            this.AddMath();

            // Save comes before Close; the file is then opened through the shell with its
            // associated program.
            m_wordDoc.Save();
            m_wordDoc.Close();
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(m_wordDoc.FileName) { UseShellExecute = true });

        }

        //插入公式
        private void AddMath()
        {
            // The first expression goes inside a BeParagraph next to an ordinary text run, so it
            // sits inline; the later expressions go through m_wordDoc.AddMath as separate blocks.
            BeMNormal mathA = new BeMNormal("A");
            BeMath math = new BeMath(mathA);
            BeParagraph para = new BeParagraph();
            para.AddContent(math);
            para.AddContent("=15+3", 0, BeColor.Automatic, false, false, UnderlineValues.None);
            m_wordDoc.AddParagraph(para);

            //带上标的数学表达式
            math = new BeMath();
            // A BeMFragment is a sequence of arguments placed one after another; each argument can
            // be a plain BeMNormal or a structured element.
            BeMFragment fragment = new BeMFragment();
            BeMSuper superA = new BeMSuper(new BeMNormal("[a+b]"), new BeMNormal("3"));
            fragment.AddArgument(superA);
            fragment.AddArgument(new BeMNormal("="));

            BeMSub subA = new BeMSub(new BeMNormal("(c+a)"), new BeMNormal("2"));
            fragment.AddArgument(subA);
            fragment.AddArgument(new BeMNormal("+"));

            // BeMSubSuper takes a base and two script arguments; the second instance sets
            // PreSubSuper to switch to the pre-script form.
            BeMSubSuper subsuA = new BeMSubSuper(new BeMNormal("A"), new BeMNormal("b"), new BeMNormal("c"));
            fragment.AddArgument(subsuA);

            BeMSubSuper subsuAB = new BeMSubSuper(new BeMNormal("D"), new BeMNormal("2"), new BeMNormal("3"));
            subsuAB.PreSubSuper = true;
            fragment.AddArgument(subsuAB);
            // Here the fragment is assigned after constructing an empty BeMath; the later blocks
            // pass it to the constructor instead.
            math.Fragment = fragment;
            m_wordDoc.AddMath(math);

            //分式
            fragment = new BeMFragment();
            // Four fractions of a over b: the default type, then NoBar, Skewed and Linear from
            // Open XML's FractionTypeValues. No "+" separates the last two.
            BeMFraction fractiona = new BeMFraction(new BeMNormal("a"), new BeMNormal("b"));
            fragment.AddArgument(fractiona);
            fragment.AddArgument(new BeMNormal("+"));

            fractiona = new BeMFraction(new BeMNormal("a"), new BeMNormal("b"));
            fractiona.Type = FractionTypeValues.NoBar;
            fragment.AddArgument(fractiona);
            fragment.AddArgument(new BeMNormal("+"));

            fractiona = new BeMFraction(new BeMNormal("a"), new BeMNormal("b"));
            fractiona.Type = FractionTypeValues.Skewed;
            fragment.AddArgument(fractiona);

            fractiona = new BeMFraction(new BeMNormal("a"), new BeMNormal("b"));
            fractiona.Type = FractionTypeValues.Linear;
            fragment.AddArgument(fractiona);
            math = new BeMath(fragment);
            m_wordDoc.AddMath(math);

            //根号
            fragment = new BeMFragment();
            // The second argument is null in the first radical and BeMNormal("b") in the second,
            // showing both forms.
            BeMRadical radicala = new BeMRadical(new BeMNormal("a"), null);
            fragment.AddArgument(radicala);
            fragment.AddArgument(new BeMNormal("+"));
            radicala = new BeMRadical(new BeMNormal("a"), new BeMNormal("b"));
            fragment.AddArgument(radicala);
            math = new BeMath(fragment);
            m_wordDoc.AddMath(math);

            //积分号
            fragment = new BeMFragment();
            // The same base three ways: with no limits, with both limits given, and with the
            // limits moved to UnderOver placement. The group ends with a trailing "+".
            BeMNary naryA = new BeMNary(new BeMNormal("a"), null, null);
            fragment.AddArgument(naryA);
            fragment.AddArgument(new BeMNormal("+"));

            naryA = new BeMNary(new BeMNormal("a"), new BeMNormal("b"), new BeMNormal("c"));
            fragment.AddArgument(naryA);
            fragment.AddArgument(new BeMNormal("+"));

            naryA = new BeMNary(new BeMNormal("a"), new BeMNormal("b"), new BeMNormal("c"));
            naryA.LimitLocation = LimitLocationValues.UnderOver;
            fragment.AddArgument(naryA);

            fragment.AddArgument(new BeMNormal("+"));

            math = new BeMath(fragment);
            m_wordDoc.AddMath(math);

            //求和
            fragment = new BeMFragment();
            naryA = new BeMNary(new BeMNormal("a"), null, null);
            // AccentChar changes the operator character to the summation sign; the other arguments
            // vary as in the block above.
            naryA.AccentChar = "∑";
            fragment.AddArgument(naryA);
            fragment.AddArgument(new BeMNormal("+"));

            // A composite BeMSubSuper is used as an argument of BeMNary, showing that arguments
            // can nest.
            BeMSubSuper subsuAB1 = new BeMSubSuper(new BeMNormal("a"), new BeMNormal("b"), new BeMNormal("c"));
            naryA = new BeMNary(new BeMNormal("a"), new BeMNormal("b"), subsuAB1);
            naryA.AccentChar = "∑";
            naryA.LimitLocation = LimitLocationValues.UnderOver;
            fragment.AddArgument(naryA);
            fragment.AddArgument(new BeMNormal("+"));

            naryA = new BeMNary(new BeMNormal("a"), new BeMNormal("b"), new BeMNormal("c"));
            naryA.AccentChar = "∑";
            fragment.AddArgument(naryA);
            fragment.AddArgument(new BeMNormal("+"));

            naryA = new BeMNary(new BeMNormal("a"), new BeMNormal("b"), null);
            naryA.AccentChar = "∑";
            fragment.AddArgument(naryA);
            math = new BeMath(fragment);
            m_wordDoc.AddMath(math);
        }

        //添加原始数据表
        private void AddOriginalTable()
        {
            // Four columns of 25 each and two rows, with eight cells, four per row: the first four
            // strings are headings and the last four their values.
            BeTable table = new BeTable();
            table.HorAlignment = HorizontalAlignmentValues.Center;
            double[] width = new double[4] { 25, 25, 25, 25 };
            table.ColumnWidths = width;

            table.RowCount = 2;
            string[] head = new string[] { "车道荷载", "车辆荷载", "人群荷载", "车道数", "公路-I级", "公路-I级", "3.00", "3" };
            List<BeTableCell> list = new List<BeTableCell>();
            for (int i = 0; i < head.Length; i++)
            {
                BeTableCell cell = new BeTableCell(head[i]);
                list.Add(cell);
            }
            table.Cells = list;

            m_wordDoc.AddTable(table);
        }

        //添加新表格
        private void AddNewTable()
        {
            // The column widths here sum to 82 rather than 100.
            BeTable table = new BeTable();
            table.HorAlignment = HorizontalAlignmentValues.Left;
            double[] width = new double[6] { 10, 20, 20, 12, 12, 8 };
            table.ColumnWidths = width;

            // 45 rows × 6 columns gives 270 slots. The list below holds 262 cells, and the spans
            // cover 8 extra slots (Merge1 1, C2 1, Merge2 3, Merge3 1, Merge4 2). Since 262 + 8 =
            // 270, slots hidden under a span get no cell entry, as in
            // BeBentCapReport.AddReportTab.
            table.RowCount = 45;
            List<BeTableCell> list = new List<BeTableCell>();

            // First row: Merge1 spans two rows, then C1, then C2 spanning two columns, then Merge2
            // spanning two columns and two rows, filling all six columns.
            BeTableCell cell = new BeTableCell("Merge1uuuuuuuuuuuuuuu");
            cell.VerticalSpan = 2;
            cell.HorAligment = JustificationValues.Center;
            cell.VerAligment = TableVerticalAlignmentValues.Center;
            list.Add(cell);

            cell = new BeTableCell("C1");
            cell.HorAligment = JustificationValues.Center;
            cell.VerAligment = TableVerticalAlignmentValues.Center;
            list.Add(cell);

            cell = new BeTableCell("C2");
            cell.HorizontalSpan = 2;
            cell.HorAligment = JustificationValues.Center;
            cell.VerAligment = TableVerticalAlignmentValues.Center;
            list.Add(cell);

            cell = new BeTableCell("Merge2");
            cell.HorizontalSpan = 2;
            cell.VerticalSpan = 2;
            cell.HorAligment = JustificationValues.Center;
            cell.VerAligment = TableVerticalAlignmentValues.Center;
            list.Add(cell);

            // The second row fills around the slots held by Merge1 and Merge2 with C5, Merge3 (two
            // rows tall) and C6.
            cell = new BeTableCell("C5", BeColor.Red);
            list.Add(cell);

            cell = new BeTableCell("Merge3");
            cell.VerticalSpan = 2;
            list.Add(cell);

            cell = new BeTableCell("C6");
            list.Add(cell);

            // Merge4 is three rows tall with rotated text direction; together with C8 to C11 it
            // fills the third row around Merge3's lower slot.
            cell = new BeTableCell("Merge4", BeColor.DarkBlue);
            cell.VerticalSpan = 3;
            cell.TextDirection = TextDirectionValues.TopToBottomRightToLeftRotated;
            list.Add(cell);

            for (int i = 0; i < 4; i++)
            {
                string s = string.Format("C{0}", i + 8);
                cell = new BeTableCell(s, BeColor.Green);
                list.Add(cell);
            }

            // Two rows of five cells sit beside Merge4's lower slots; the label uses only i, so
            // one row reads C12 five times and the next reads C13.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    string s = string.Format("C{0}", i + 12);
                    cell = new BeTableCell(s, BeColor.Purple);
                    list.Add(cell);
                }
            }

            // Forty full rows labelled "C" + (i*j + 23), so column 0 is always C23 and, for
            // example, i = 2, j = 3 gives C29.
            for (int i = 0; i < 40; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    string s = string.Format("C{0}", i * j + 23);
                    cell = new BeTableCell(s, BeColor.Purple);
                    list.Add(cell);
                }
            }

            table.Cells = list;

            m_wordDoc.AddTable(table);
        }

        #region IDisposable 成员

        /// <summary>
        /// Requires CreateReport to have run, because m_wordDoc is null otherwise.
        /// </summary>
        public void Dispose()
        {
            m_wordDoc.Dispose();
        }

        #endregion
    }
}
