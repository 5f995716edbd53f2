/*
 * Turns a line-based text data file into a Word report. CreateReport reads every non-empty line
 * and walks the lines once. It writes cover titles, signature lines, captions and plain paragraphs
 * straight into a WordWrapper. Lines between "#STARTTAB" and "#ENDTAB" are buffered and passed to
 * AddReportTab, which splits each row on commas into an equal-width table. AddReportTab asks
 * GetTabSpan how many consecutive rows share the same first-column value, so repeated first-column
 * entries become one vertically merged cell. The wrapper is created, filled, saved and closed
 * within one CreateReport call, then the saved file is opened through the shell.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BeReport;
using WordReport;
using DocumentFormat.OpenXml.Wordprocessing;
using System.IO;

namespace BeReport
{
    class BeBentCapReport : IDisposable
    {
        /// <summary>
        /// Created fresh by each CreateReport call and null until then, which is why Dispose checks
        /// it.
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
            this.m_wordDoc = new WordWrapper();
            m_wordDoc.FileName = this.m_fileName;
            m_wordDoc.Create();

            string dataFile = this.DataFileName;
            StreamReader reader = new StreamReader(dataFile, Encoding.Default);
            string tempStr = "";
            System.Collections.ArrayList arrayStr = new System.Collections.ArrayList();
            // Empty lines are dropped here, so blank lines in the data file never produce
            // paragraphs; only the "#NULLTAB" and "#NULLLINE" markers do.
            while (tempStr != null)
            {
                tempStr = reader.ReadLine();
                if (tempStr != null && !tempStr.Equals(""))  //取消文末\n
                {
                    arrayStr.Add(tempStr);
                }
            }

            reader.Close();

            // Holds the rows of the current table block; it is reused and cleared at each
            // "#STARTTAB" rather than reallocated.
            List<string> collectiveRow = new List<string>();
            bool isAddTable = false; //标志对表格的数据块开始标志

            // The order of the checks below matters. "#STARTTAB" sets the flag before the add
            // check, so the marker itself becomes the first buffered row, and AddReportTab removes
            // it. "#ENDTAB" clears the flag first, so the end marker is never buffered. A block
            // with no closing "#ENDTAB" is never written.
            foreach (string tabname in arrayStr)
            {
                if (tabname == "#STARTTAB") // 设置标志
                {
                    isAddTable = true;
                    collectiveRow.Clear();
                }

                if (tabname == "#ENDTAB") // 设置标志
                {
                    AddReportTab(collectiveRow);
                    isAddTable = false;
                }

                if (isAddTable)
                {
                    collectiveRow.Add(tabname);
                }

                // This check runs whether or not a table block is open, and it matches the markers
                // anywhere in the line.
                if (tabname.IndexOf("#NULLTAB") != -1 || tabname.IndexOf("#NULLLINE") != -1) // 表或行填空
                {
                    m_wordDoc.AddParagraph("");
                }
                // Any line containing "#" anywhere is treated as a directive and never printed as
                // text. Only lines outside a table block reach the cases below, which are tried in
                // order, so a line matching several patterns takes the first.
                if (!isAddTable && tabname.IndexOf("#") == -1) // 报表标题(居中)
                {
                    // The cover title is padded with three blank Title-style paragraphs above it
                    // and five below it.
                    if (tabname.IndexOf("盖梁计算书") != -1)
                    {
                        //添加空行
                        for (int i = 0; i < 3; i++)
                        {
                            m_wordDoc.AddParagraph("", ParagraphStyleTypes.Title);
                        }
                        m_wordDoc.AddParagraph(tabname, ParagraphStyleTypes.Title);
                        for (int i = 0; i < 5; i++)
                        {
                            m_wordDoc.AddParagraph("", ParagraphStyleTypes.Title);
                        }
                    }
                    else if (tabname.IndexOf("编制人：") != -1 || tabname.IndexOf("审核人：") != -1
                        || tabname.IndexOf("编制日期：") != -1)//编制人
                    {
                        // These lines are centered, size 12 and dark blue, and each is followed by
                        // a blank Title paragraph.
                        BeParagraph para = new BeParagraph();
                        para.HorAligment = JustificationValues.Center;
                        para.AddContent(tabname, 12, BeColor.DarkBlue, true, false, UnderlineValues.None);
                        m_wordDoc.AddParagraph(para);
                        m_wordDoc.AddParagraph("", ParagraphStyleTypes.Title);
                        //编制日期换页
                        if (tabname.IndexOf("编制日期：") != -1)
                        {
                            // The date line closes the cover page, so everything after it starts
                            // on a new page.
                            this.m_wordDoc.AddBreakPage();
                        }
                    }
                    else if (tabname.IndexOf("表 ") != -1 || tabname.IndexOf("表-") != -1) //表标题格式
                    {
                        // Table captions get a blank plain paragraph before them and are centered
                        // with automatic color.
                        BeParagraph parans = new BeParagraph();
                        parans.HorAligment = JustificationValues.Center;
                        parans.AddContent(tabname, 12, BeColor.Automatic, true, false, UnderlineValues.None);
                        m_wordDoc.AddParagraph("");
                        m_wordDoc.AddParagraph(parans);
                    }
                    else
                    {
                        m_wordDoc.AddParagraph(tabname);
                    }
                }
            }
            // Save comes before Close; the shell then opens the file with the application
            // associated with its extension.
            m_wordDoc.Save();
            m_wordDoc.Close();

            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(m_wordDoc.FileName) { UseShellExecute = true });
        }

        /// <summary>
        /// TabList is CreateReport's shared buffer and is modified in place. Its first entry is the
        /// "#STARTTAB" marker, and at least one data row must follow it or TabList[0] below throws.
        /// </summary>
        private void AddReportTab(List<string> TabList)
        {
            TabList.RemoveAt(0);
            BeTable table = new BeTable();

            // The column count comes from the first data row only; later rows are split on their
            // own, so a row with more or fewer fields yields that many cells.
            int TabColWidth = TabList[0].Split(',').Length;//获取表格列宽

            double[] width = new double[TabColWidth];
            for (int i = 0; i < TabColWidth; i++)
            {
                // Each column gets an equal share of 100; for example, 4 columns give 25 each.
                width[i] = 100.0 / TabColWidth;
            }
            table.ColumnWidths = width;
            table.HorAlignment = HorizontalAlignmentValues.Center;

            table.RowCount = TabList.Count;
            List<BeTableCell> list = new List<BeTableCell>();

            // First-column values of every row, collected up front so GetTabSpan can compare each
            // row with its neighbours.
            List<string> FirstColumn = new List<string>();

            for (int j = 0; j < TabList.Count; j++)
            {
                string lineData = TabList[j];
                string[] tbdata = lineData.Split(',');
                FirstColumn.Add(tbdata[0]);
            }

            for (int j = 0; j < TabList.Count; j++)
            {
                string lineData = TabList[j];
                string[] tbdata = lineData.Split(',');
                for (int i = 0; i < tbdata.Length; i++)
                {
                    BeTableCell cell = new BeTableCell(tbdata[i]);
                    // Example: a first column of A, A, B gives spans 2, 0, 1; every other column
                    // spans 1.
                    cell.VerticalSpan = (i == 0 ? GetTabSpan(FirstColumn, j) : 1);
                    cell.HorAligment = JustificationValues.Center;
                    cell.VerAligment = TableVerticalAlignmentValues.Center;
                    // A span of 0 marks a first-column cell covered by the merged cell above, so
                    // it is left out of the list; every other cell is added. GetTabSpan is
                    // evaluated twice per first-column cell, with the same result both times.
                    if ((i == 0 ? GetTabSpan(FirstColumn, j) : 1)>=1)
                    { list.Add(cell);}
                }
            }

            // Cells are listed row by row in data order.
            table.Cells = list;

            m_wordDoc.AddTable(table);

        }

        /// <summary>
        /// Returns the length of the run of equal values starting at index no, or 0 when TabV[no]
        /// equals the row above, whose merged cell already covers it. no is a local copy, so
        /// advancing it does not affect the caller.
        /// </summary>
        private int GetTabSpan(List<string> TabV, int no)
        {
            if (no == 0)
            {
                // A single-row list, or a first value that differs from the next, gives span 1.
                if (no + 1 == TabV.Count || TabV[no] != TabV[no + 1])
                {
                    return 1;
                }
                else
                {
                    int NoSpan = 1;
                    // Counts forward while neighbours match and stops at the last index, so
                    // TabV[no + 1] is never read past the end; for example, [A, A, A] from index 0
                    // returns 3.
                    while (TabV[no] == TabV[no + 1])
                    {
                        NoSpan += 1;
                        no += 1;
                        if (no + 1 == TabV.Count)
                            return NoSpan;
                    }
                    return NoSpan;
                }
            }
            else
            {
                if (no != 0)
                {
                    // Only a row that starts a new run gets a span; for example, [A, A, B] at
                    // index 2 finds A != B and, being the last row, returns 1.
                    if (TabV[no - 1] != TabV[no])
                    {
                        int NoSpan = 1;
                        if (no + 1 == TabV.Count)
                            return NoSpan;
                        while (TabV[no] == TabV[no + 1])
                        {
                            NoSpan += 1;
                            no += 1;
                            if (no + 1 == TabV.Count)
                                return NoSpan;
                        }
                        return NoSpan;
                    }
                    else
                    {
                        // The row continues a run above it.
                        return 0;
                    }
                }
                else
                {
                    return 1;
                }
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// Skips disposal when CreateReport never ran, because m_wordDoc is then null.
        /// </summary>
        public void Dispose()
        {
            if (this.m_wordDoc != null)
            {
                this.m_wordDoc.Dispose();
            }
        }

        #endregion
    }
}
