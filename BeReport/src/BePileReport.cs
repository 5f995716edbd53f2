/*
 * Base for pile report writers. Start creates a Word document at FileName through WordWrapper, the
 * protected helpers append a cover page, text-and-formula lines and ready-made formulas, and End
 * saves and closes the file, then opens it. The calls must come in that order, because every
 * helper writes to the wrapper that Start creates. DataFileName is stored but is not read in this
 * class. Dispose releases the wrapper if Start ran, and calling it after End does nothing more,
 * because the wrapper's own Dispose skips a file that is already closed.
 */
using System;
using WordReport;
using DocumentFormat.OpenXml.Wordprocessing;

namespace BeReport
{
    public class BePileReport : IDisposable
    {
        /// <summary>
        /// Null until Start runs, and End and every helper dereference it.
        /// </summary>
        protected WordReport.WordWrapper m_wordDoc;
        protected string m_fileName;
        protected string m_dataFileName;

        public string DataFileName
        {
            get { return m_dataFileName; }
            set { m_dataFileName = value; }
        }

        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        public void Start()
        {
            // FileName must be set before Start, because Create makes the package at the path the
            // wrapper holds at that moment.
            m_wordDoc = new WordReport.WordWrapper();
            m_wordDoc.FileName = m_fileName;
            m_wordDoc.Create();
        }

        public void End()
        {
            // Save has to come before Close, because Close disposes the package.
            m_wordDoc.Save();
            m_wordDoc.Close();
            // Opens the saved file with the program the shell associates with its extension, which
            // needs UseShellExecute for a document path. The wrapper's FileName can still be read
            // after Close.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(m_wordDoc.FileName) { UseShellExecute = true });
        }

        protected void AddCoverPage(string title, string analyser, string checker)
        {
            // Blank Normal paragraphs push the title down the page. The counts 3, 3 and 5 set the
            // gaps around the title, the two signature lines and the date.
            int icnt = 0;
            for (icnt = 0; icnt < 3; icnt++)
            {
                m_wordDoc.AddParagraph("", ParagraphStyleTypes.Normal);
            }

            // Goes in as a left-aligned Normal paragraph, because this AddParagraph overload
            // defaults to left alignment. Only the signature and date lines are centred.
            m_wordDoc.AddParagraph(title, ParagraphStyleTypes.Normal);

            for (icnt = 0; icnt < 3; icnt++)
            {
                m_wordDoc.AddParagraph("", ParagraphStyleTypes.Normal);
            }

            BeParagraph paragraph = new BeParagraph();
            paragraph.HorAligment = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Center;
            // The line is the calculation label followed by the analyser's name. The checker line
            // below is built the same way with the review label.
            string str = string.Format("计算：{0}", analyser);
            paragraph.AddContent(str, 12, BeColor.Black, true, false, DocumentFormat.OpenXml.Wordprocessing.UnderlineValues.None);
            m_wordDoc.AddParagraph(paragraph);

            // A single blank paragraph separates the analyser line from the checker line.
            m_wordDoc.AddParagraph("", ParagraphStyleTypes.Normal);
            paragraph = new BeParagraph();
            paragraph.HorAligment = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Center;
            str = string.Format("审核：{0}", checker);
            paragraph.AddContent(str, 12, BeColor.Black, true, false, DocumentFormat.OpenXml.Wordprocessing.UnderlineValues.None);
            m_wordDoc.AddParagraph(paragraph);

            for (icnt = 0; icnt < 5; icnt++)
            {
                m_wordDoc.AddParagraph("", ParagraphStyleTypes.Normal);
            }

            paragraph = new BeParagraph();
            paragraph.HorAligment = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Center;
            // Uses the local clock and the current culture's short date format, so the date text
            // depends on the machine's settings.
            DateTime current = System.DateTime.Now;
            str = string.Format("日期：{0}", current.ToShortDateString());
            paragraph.AddContent(str, 11, BeColor.Black, true, false, DocumentFormat.OpenXml.Wordprocessing.UnderlineValues.None);
            m_wordDoc.AddParagraph(paragraph);

            // The page break ends the cover, so the report body starts on a new page.
            m_wordDoc.AddBreakPage();
        }

        /// <summary>
        /// Writes head as plain text and then one inline formula in the same paragraph. para is
        /// written exactly as given, so the caller supplies its own "=". For example, para "N=",
        /// value "2800.00" and a kN unit give "N=2800.00 kN".
        /// </summary>
        protected void AddBasicInfo(string head,string para,string value,IMathArgument unit)
        {
            BeParagraph paragraph = new BeParagraph();
            BeText textContent = new BeText();
            textContent.Text = head;
            paragraph.AddContent(textContent);

            BeMFragment beFragment = new BeMFragment();
            // The trailing space separates the value from the unit. A null unit leaves the line
            // without one.
            beFragment.AddArgument(new BeMNormal(para + value + " "));
            if (unit != null)
            {
                beFragment.AddArgument(unit);
            }
            BeMath math = new BeMath(beFragment);
            paragraph.AddContent(math);
            m_wordDoc.AddParagraph(paragraph);
        }
        /// <summary>
        /// Same layout as the overload above, except that the name is a subscripted symbol and the
        /// "=" is added here. For example, subBase "G", subSub "b" and value "26" produce Gb=26
        /// followed by the unit.
        /// </summary>
        protected void AddBasicInfo(string head,string subBase,string subSub,string value,IMathArgument unit)
        {
            BeParagraph paragraph = new BeParagraph();
            BeText textContent = new BeText();
            textContent.Text = head;
            paragraph.AddContent(textContent);

            BeMFragment beFragment = new BeMFragment();
            BeMSub sub = new BeMSub(new BeMNormal(subBase), new BeMNormal(subSub));
            beFragment.AddArgument(sub);
            beFragment.AddArgument(new BeMNormal("=" + value + " "));
            if (unit != null)
            {
                beFragment.AddArgument(unit);
            }
            BeMath math = new BeMath(beFragment);
            paragraph.AddContent(math);
            m_wordDoc.AddParagraph(paragraph);
        }

        protected BeMDelimiter GetRaFormula()
        {
            // Returns the bracketed capacity symbol [Ra] as a delimiter, so a caller can embed it
            // in a larger formula.
            return new BeMDelimiter(new BeMSub(new BeMNormal("R"),new BeMNormal("a")),"[","]");
        }
        /// <summary>
        /// Builds R = N + Ap·[ht·Gb + Σ(i=1..n) hi·(Gb − Gs)]. Arguments that sit next to each
        /// other in a fragment render side by side, which reads as a product.
        /// </summary>
        protected BeMath GetRFormula()
        {
            BeMFragment beFragment=new BeMFragment();
            beFragment.AddArgument(new BeMNormal("R=N+"));
            beFragment.AddArgument(new BeMSub(new BeMNormal("A"),new BeMNormal("p")));
            beFragment.AddArgument(new BeMNormal("·"));
            BeMFragment items=new BeMFragment();
            items.AddArgument(new BeMSub(new BeMNormal("h"),	new BeMNormal("t")));
            items.AddArgument(new BeMSub(new BeMNormal("G"),new BeMNormal("b")));
            items.AddArgument(new BeMNormal("+"));
            BeMFragment extras=new BeMFragment();
            extras.AddArgument(new BeMSub(new BeMNormal("h"),	new BeMNormal("i")));
            BeMFragment tempFrag=new BeMFragment();
            tempFrag.AddArgument(new BeMSub(new BeMNormal("G"),new BeMNormal("b")));
            tempFrag.AddArgument(new BeMNormal("-"));
            tempFrag.AddArgument(new BeMSub(new BeMNormal("G"),new BeMNormal("s")));
            extras.AddArgument(new BeMDelimiter(tempFrag,"(",")"));
            // extras, hi(Gb−Gs), is the summed term. The second argument is the lower limit and
            // the third is the upper limit.
            BeMNary tempNary=new BeMNary(extras,new BeMNormal("i=1"),new BeMNormal("n"));
            tempNary.AccentChar="∑";
            // UnderOver places the limits below and above the sigma instead of beside it.
            tempNary.LimitLocation =DocumentFormat.OpenXml.Math.LimitLocationValues.UnderOver;
            items.AddArgument(tempNary);
        
            BeMDelimiter tempBracket=new BeMDelimiter(items,"[","]");
            beFragment.AddArgument(tempBracket);
            return new BeMath(beFragment);
        }

        public void Dispose()
        {
            // Null when Start was never called.
            if (m_wordDoc != null)
            {
                m_wordDoc.Dispose();
            }
        }
    }
}
