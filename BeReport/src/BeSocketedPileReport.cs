/*
 * Builds a Word calculation report on the bearing capacity of a rock-socketed pile. CreateReport
 * loads a SocketedPileDataReader and then fills the document in a fixed order: cover page, design
 * basis and input data with a soil-layer table, the formula section with its symbol glossary, and
 * the results. The reader's values are strings and are mostly placed into text or equations
 * unchanged; only Ra and R are parsed, to decide whether the report says the capacity is
 * sufficient. Small builder methods return fresh equation fragments, and these are combined into
 * the total-capacity formula that both sections reuse. The class relies on inherited members such
 * as m_wordDoc, m_dataFileName, Start, End, AddCoverPage and GetRaFormula.
 */
using DocumentFormat.OpenXml.Math;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Collections.Generic;
using WordReport;
using JustificationValues = DocumentFormat.OpenXml.Wordprocessing.JustificationValues;
using HorizontalAlignmentValues = DocumentFormat.OpenXml.Wordprocessing.HorizontalAlignmentValues;

namespace BeReport
{
    /// <summary>
    /// 嵌岩桩承载力报告
    /// </summary>
    public class BeSocketedPileReport:BePileReport
    {
        /// <summary>
        /// Set only by CreateReport; every private Add method reads its fields, so they all depend
        /// on CreateReport having created and read it first.
        /// </summary>
        private SocketedPileDataReader m_reader;

        /// <summary>
        /// The order matters: the data file must be read before any section is added, because the
        /// cover page and all sections take their values from m_reader. The sections appear in the
        /// document in the order they are added here, and End comes last, after all content.
        /// </summary>
        public void CreateReport()
        {

            //1 读取数据文件----------------------------------
            m_reader = new SocketedPileDataReader(this.m_dataFileName);
            m_reader.Read();

            //1. 建立文档----------------------
            this.Start();


            //2. 加各部分内容----------------------
            this.AddCoverPage(m_reader.m_title, m_reader.m_analyser, m_reader.m_checker);
            //2.1 加　基本信息部分
            this.AddBasicInfo();


            //2.2 加　计算公式部分
            this.AddAnalysisFormula();

            //2.3 加　计算结果部分
            this.AddAnalysisResult();

            //3. 保存文档
            this.End();
        }

        /// <summary>
        /// Writes the results section and the load section. Each value is shown as formula, "=",
        /// the reader's string, a space, then the unit. It ends with a verdict that compares Ra
        /// with R.
        /// </summary>
        private void AddAnalysisResult()
        {
            m_wordDoc.AddParagraph("桩基承载力计算", ParagraphStyleTypes.Heading1);


            // The layer number is inserted as the reader supplies it; it is not checked against
            // the soil-layer table.
            m_wordDoc.AddParagraph("通过计算得出桩端支承在第" + m_reader.m_nlayerOfPileEnd + "层土内。");
            BeParagraph pa = new BeParagraph();
            pa.AddContent("计算出的桩长");
            BeMFragment f = new BeMFragment();
            // The value and the unit are separate arguments, so the trailing space is what
            // separates them in the rendered equation.
            f.AddArgument(new BeMNormal("L=" + m_reader.m_L + " "));
            f.AddArgument(BeMUnit.Ins.m);
            BeMath m = new BeMath(f);
            pa.AddContent(m);
            pa.AddContent("。");
            m_wordDoc.AddParagraph(pa);

            m_wordDoc.AddParagraph("桩端阻力计算", ParagraphStyleTypes.Heading2);
            m_wordDoc.AddParagraph("桩端阻力：");
            f = new BeMFragment();
            // The symbolic end-resistance product c1·Ap·frk comes before its numeric value, so the
            // line reads as formula = value kN.
            f.AddArgument( GetEndForceFormula());
            f.AddArgument(new BeMNormal("=" + m_reader.m_Fa + " "));
            f.AddArgument(BeMUnit.Ins.kN);
            m = new BeMath(f);
            m_wordDoc.AddMath(m);

            m_wordDoc.AddParagraph("桩侧阻力计算", ParagraphStyleTypes.Heading2);
            f = new BeMFragment();
            f.AddArgument(GetMiddleForceFormula());
            f.AddArgument(new BeMNormal("=" + m_reader.m_middleForce + " "));
            f.AddArgument(BeMUnit.Ins.kN);
            m = new BeMath(f);
            m_wordDoc.AddMath(m);

            m_wordDoc.AddParagraph("桩侧摩阻力计算", ParagraphStyleTypes.Heading2);
            f = new BeMFragment();
            // The friction formula is followed directly by the value; unlike the end-resistance
            // block, no lead-in paragraph is added before it.
            f.AddArgument(GetFrictionForceFormula());

            f.AddArgument(new BeMNormal("=" + m_reader.m_frictionForce + " "));
            f.AddArgument(BeMUnit.Ins.kN);
            m = new BeMath(f);
            m_wordDoc.AddMath(m);

            m_wordDoc.AddParagraph("桩基承载力容许值计算", ParagraphStyleTypes.Heading2);
            f = new BeMFragment();
            // Shows the full sum Ra = end + side-rock + side-soil terms, followed by the reader's
            // Ra value.
            f.AddArgument(GetRaTotalFormula());
            f.AddArgument(new BeMNormal("=" + m_reader.m_Ra + " "));
            f.AddArgument(BeMUnit.Ins.kN);
            m = new BeMath(f);
            m_wordDoc.AddMath(m);

            
            m_wordDoc.AddParagraph("荷载计算", ParagraphStyleTypes.Heading1);
            m_wordDoc.AddParagraph("设计荷载：");
            // The design-load expression comes from GetRFormula and is inserted as its own
            // equation, before the N and Gb inputs that feed it.
            m = GetRFormula();


            m_wordDoc.AddMath(m);

            pa = new BeParagraph();
            pa.AddContent("桩顶作用力  ");
            f = new BeMFragment();
            f.AddArgument(new BeMNormal("N=" + m_reader.m_N + " "));
            f.AddArgument(BeMUnit.Ins.kN);
            m = new BeMath(f);
            pa.AddContent(m);
            m_wordDoc.AddParagraph(pa);

            pa = new BeParagraph();
            pa.AddContent("钢筋混凝土重度  ");
            f = new BeMFragment();
            // Gb is built as G with subscript b, so the symbol renders subscripted and not as
            // plain "Gb".
            f.AddArgument(new BeMSub(new BeMNormal("G"), new BeMNormal("b")));
            f.AddArgument(new BeMNormal("=" + m_reader.m_Gb + " "));
            f.AddArgument(BeMUnit.Ins.kNPerm3);
            m = new BeMath(f);
            pa.AddContent(m);
            m_wordDoc.AddParagraph(pa);

            m_wordDoc.AddParagraph("所以");
            f = new BeMFragment();
            f.AddArgument(new BeMNormal("R=" + m_reader.m_R + " "));
            f.AddArgument(BeMUnit.Ins.kN);
            m = new BeMath(f);
            m_wordDoc.AddMath(m);

            m_wordDoc.AddParagraph("计算结果", ParagraphStyleTypes.Heading1);
            // These are the only numeric conversions in the report. double.Parse uses the current
            // culture and throws if either string is empty or not a number, which would stop the
            // report before the verdict is written.
            double dRa = double.Parse(m_reader.m_Ra);
            double dR = double.Parse(m_reader.m_R);
            string compareSign;
            string notSign;
            BeColor scolor;
            // Equality counts as sufficient. For example, Ra=1200 and R=1000 give "≥", an empty
            // negation and black text ("桩基承载力满足要求"). Ra=900 gives "＜", "不" and red text.
            if (dRa >= dR)
            { compareSign = "≥"; notSign = ""; scolor = BeColor.Black; }
            else
            { compareSign = "＜"; notSign = "不"; scolor = BeColor.Red; }

            m_wordDoc.AddParagraph("因为");
            f = new BeMFragment();
            f.AddArgument(GetRaFormula());
            f.AddArgument(new BeMNormal("=" + m_reader.m_Ra + " "));
            f.AddArgument(BeMUnit.Ins.kN);
            m = new BeMath(f);
            m_wordDoc.AddMath(m);

            f = new BeMFragment();
            f.AddArgument(new BeMNormal("R=" + m_reader.m_R + " "));
            f.AddArgument(BeMUnit.Ins.kN);
            m = new BeMath(f);
            m_wordDoc.AddMath(m);

            // The third equation repeats the comparison symbolically, as Ra followed by the chosen
            // sign and R, without numbers.
            f = new BeMFragment();
            f.AddArgument(GetRaFormula());
            f.AddArgument(new BeMNormal(compareSign + "R"));
            m = new BeMath(f);
            m_wordDoc.AddMath(m);

            m_wordDoc.AddParagraph("所以");

            pa = new BeParagraph();
            pa.HorAligment = JustificationValues.Center;
            // The verdict is centred, and the colour chosen above is applied to it. The extra
            // arguments (size 0, bold true, italic false, no underline) go to
            // BeParagraph.AddContent, whose handling is defined there.
            pa.AddContent("桩基承载力" + notSign + "满足要求", 0, scolor, true, false, UnderlineValues.None);
            m_wordDoc.AddParagraph(pa);


            // The margin is shown as (Ra − R)/R × 100%, but the percentage printed is the reader's
            // m_RRatio and is not computed from dRa and dR. For example, 1200 and 1000 correspond
            // to 20 only if the data file agrees.
            m_wordDoc.AddParagraph("承载力富余度为");
            f = new BeMFragment();
            BeMFragment numerator = new BeMFragment();
            numerator.AddArgument(GetRaFormula());
            numerator.AddArgument(new BeMNormal("-R"));
            f.AddArgument(new BeMFraction(numerator, new BeMNormal("R")));
            f.AddArgument(new BeMNormal("×100％=" + m_reader.m_RRatio + "％"));
            m = new BeMath(f);
            m_wordDoc.AddMath(m);
        }


        /// <summary>
        /// Combines the three resistance terms into "Ra = c1Apfrk + u∑c2ihifrki + ½ζsu∑liqik". It
        /// builds new fragments on every call, so the formula and result sections each insert their
        /// own copy.
        /// </summary>
        private BeMFragment GetRaTotalFormula()
        {
            BeMFragment f = new BeMFragment();
            f.AddArgument(GetRaFormula());
            f.AddArgument(new BeMNormal("="));
            f.AddArgument( GetEndForceFormula());
            f.AddArgument(new BeMNormal("+"));
            f.AddArgument(GetMiddleForceFormula());
            f.AddArgument(new BeMNormal("+"));
            f.AddArgument(GetFrictionForceFormula());
            return f;
        }

        /// <summary>
        /// The three factors are added as adjacent arguments, so they render as an implied product
        /// with no multiplication sign.
        /// </summary>
        private BeMFragment GetEndForceFormula()
        {
            BeMFragment f = new BeMFragment();
            f.AddArgument(new BeMSub(new BeMNormal("c"), new BeMNormal("1")));
            f.AddArgument(new BeMSub(new BeMNormal("A"), new BeMNormal("p")));
            f.AddArgument(new BeMSub(new BeMNormal("f"), new BeMNormal("rk")));
            return f;
        }




        /// <summary>
        /// Renders u times a sum over the m rock layers of c2i·hi·frki. The lower limit "i=1" and
        /// the upper limit "m" are passed as plain text.
        /// </summary>
        private BeMFragment GetMiddleForceFormula()
        {
            BeMFragment f = new BeMFragment();
            f.AddArgument(new BeMNormal("u"));
            BeMFragment summand = new BeMFragment();
            summand.AddArgument(new BeMSub(new BeMNormal("c"), new BeMNormal("2i")));
            summand.AddArgument(new BeMSub(new BeMNormal("h"), new BeMNormal("i")));
            summand.AddArgument(new BeMSub(new BeMNormal("f"), new BeMNormal("rki")));
            BeMNary sum = new BeMNary(summand, new BeMNormal("i=1"), new BeMNormal("m"));
            sum.AccentChar = "∑";
            // UnderOver places the limits below and above the ∑ sign instead of to its side.
            sum.LimitLocation = LimitLocationValues.UnderOver;
            f.AddArgument(sum);
            return f;
        }




        /// <summary>
        /// Renders ½·ζs·u times a sum over the n soil layers of li·qik, with the ½ as a stacked
        /// fraction.
        /// </summary>
        private BeMFragment GetFrictionForceFormula()
        {
            BeMFragment f = new BeMFragment();
            f.AddArgument(new BeMFraction(new BeMNormal("1"), new BeMNormal("2")));
            f.AddArgument(new BeMSub(new BeMNormal("ζ"), new BeMNormal("s")));
            f.AddArgument(new BeMNormal("u"));

            BeMFragment summand = new BeMFragment();
            summand.AddArgument(new BeMSub(new BeMNormal("l"), new BeMNormal("i")));
            summand.AddArgument(new BeMSub(new BeMNormal("q"), new BeMNormal("ik")));
            BeMNary sum = new BeMNary(summand, new BeMNormal("i=1"), new BeMNormal("n"));
            sum.AccentChar = "∑";
            sum.LimitLocation = LimitLocationValues.UnderOver;
            f.AddArgument(sum);
            return f;
        }



        /// <summary>
        /// 增加计算依据部分
        /// </summary>
        private void AddAnalysisFormula()
        {
            // The text cites the 《规范》 abbreviation introduced in AddBasicInfo. Because
            // CreateReport calls that method first, the abbreviation is defined before this
            // section uses it.
            m_wordDoc.AddParagraph("计算公式", ParagraphStyleTypes.Heading1);
            m_wordDoc.AddParagraph("本桩基按摩擦桩计算，根据《规范》第5.3.3条，桩基承载力容许值按下式计算：");
            m_wordDoc.AddParagraph("《规范》式5.3.4）");
            //-------------公式---------------------
            BeMath m = new BeMath(GetRaTotalFormula());
            // After the total formula, each following paragraph follows one pattern: a symbol as
            // an equation, then "——" and its meaning.
            m_wordDoc.AddMath(m);

            m_wordDoc.AddParagraph("式中：");


            m = new BeMath(GetRaFormula());
            BeParagraph pR = new BeParagraph();
            pR.AddContent(m);
            pR.AddContent("——单桩承载力容许值，桩身自重与置换土重的差值作为荷载考虑。");
            m_wordDoc.AddParagraph(pR);

            m = new BeMath(new BeMSub(new BeMNormal("c"), new BeMNormal("1")));
            pR = new BeParagraph();
            pR.AddContent(m);
            pR.AddContent( "——根据清孔情况、岩石破碎程度等因素而定的端阻发挥系数，按表5.3.4采用。");
            m_wordDoc.AddParagraph(pR);

            m = new BeMath(new BeMSub(new BeMNormal("A"), new BeMNormal("p")));
            pR = new BeParagraph();
            pR.AddContent(m);
            pR.AddContent("——桩端截面面积。       对本桩基    ");
            BeMFragment f = new BeMFragment();
            f.AddArgument(new BeMSub(new BeMNormal("A"), new BeMNormal("p")));
            f.AddArgument(new BeMNormal("="));
            f.AddArgument(new BeMFraction (new BeMNormal("1") , new BeMNormal("4")));
            f.AddArgument(new BeMNormal("π"));
            f.AddArgument(new BeMSuper(new BeMNormal("D"), new BeMNormal("2")));
            // Only Ap and u carry computed values from the reader in this glossary; the other
            // symbols are described in words only.
            f.AddArgument(new BeMNormal("=" + m_reader.m_Ap + "  "));
            f.AddArgument(new BeMSuper(new BeMNormal("m"), new BeMNormal("2")));
            m = new BeMath(f);
            pR.AddContent(m);
            m_wordDoc.AddParagraph(pR);

            m = new BeMath (new BeMSub(new BeMNormal("f"), new BeMNormal("rk")));
            pR = new BeParagraph();
            pR.AddContent(m);
            // One paragraph interleaves text runs with inline frk and frki equations, so the
            // subscripted symbols stay typeset inside the sentence.
            pR.AddContent("——桩端岩石饱和单轴抗压强度标准值（kPa），黏土质岩取天然湿度单轴抗压强度标准值，当");
            pR.AddContent(new BeMath(new BeMSub(new BeMNormal("f"), new BeMNormal("rk"))));
            pR.AddContent( "小于2MPa时按摩擦桩计算（");
            pR.AddContent(new BeMath(new BeMSub(new BeMNormal("f"), new BeMNormal("rki"))));
            pR.AddContent( "为第i层的");
            pR.AddContent(new BeMath(new BeMSub(new BeMNormal("f"), new BeMNormal("rk"))));
            pR.AddContent("值）。");

            m_wordDoc.AddParagraph(pR);


            m = new BeMath(new BeMSub(new BeMNormal("c"), new BeMNormal("2i")));
            pR = new BeParagraph();
            pR.AddContent(m);
            pR.AddContent("——根据清孔情况、岩石破碎程度等因素而定的第i层岩层的侧阻发挥系数，按表5.3.4采用。");
            m_wordDoc.AddParagraph(pR);

            m = new BeMath(new BeMNormal("u"));
            pR = new BeParagraph();
            pR.AddContent(m);
            pR.AddContent("——桩身周长。       对本桩基    ");
            f = new BeMFragment();
            f.AddArgument(new BeMNormal("u=πD=" + m_reader.m_u +"  "));
            f.AddArgument(BeMUnit.Ins.m);
            m = new BeMath(f);
            pR.AddContent(m);
            m_wordDoc.AddParagraph(pR);
            
            m = new BeMath(new BeMSub(new BeMNormal("h"), new BeMNormal("i")));
            pR = new BeParagraph();
            pR.AddContent(m);
            pR.AddContent("——桩嵌入各岩层部分的厚度（m），不包括强风化层和全风化层。");
            m_wordDoc.AddParagraph(pR);

            m = new BeMath(new BeMNormal("m"));
            pR = new BeParagraph();
            pR.AddContent(m);
            pR.AddContent("——岩层的层数，不包括强风化层和全风化层。");
            m_wordDoc.AddParagraph(pR);

            m = new BeMath(new BeMSub(new BeMNormal("ζ"), new BeMNormal("s")));
            pR = new BeParagraph();
            pR.AddContent(m);
            pR.AddContent( "——覆盖层土的侧阻力发挥系数，根据桩端");
            pR.AddContent(new BeMath(new BeMSub(new BeMNormal("f"), new BeMNormal("rk"))));
            pR.AddContent("确定：当");
            // The ζs ranges 0.8, 0.5 and 0.2 are descriptive text only. This class does not choose
            // ζs from frk; any such choice happens before the values reach the reader.
            f = new BeMFragment();
            f.AddArgument(new BeMNormal("2MPa≤"));
            f.AddArgument(new BeMSub(new BeMNormal("f"), new BeMNormal("rk")));
            f.AddArgument(new BeMNormal("<15MPa"));
            m = new BeMath(f);
            pR.AddContent(m);
            pR.AddContent("时，");

            f = new BeMFragment();
            f.AddArgument(new BeMSub(new BeMNormal("ζ"), new BeMNormal("s")));
            f.AddArgument(new BeMNormal("=0.8"));
            m = new BeMath(f);
            pR.AddContent(m);
            pR.AddContent("；当");

            f = new BeMFragment();
            f.AddArgument(new BeMNormal("15MPa≤"));
            f.AddArgument(new BeMSub(new BeMNormal("f"), new BeMNormal("rk")));
            f.AddArgument(new BeMNormal("<30MPa"));
            m = new BeMath(f);
            pR.AddContent(m);
            pR.AddContent("时，");

            f = new BeMFragment();
            f.AddArgument(new BeMSub(new BeMNormal("ζ"), new BeMNormal("s")));
            f.AddArgument(new BeMNormal("=0.5"));
            m = new BeMath(f);
            pR.AddContent(m);
            pR.AddContent("；当");

            f = new BeMFragment();
            f.AddArgument(new BeMSub(new BeMNormal("f"), new BeMNormal("rk")));
            f.AddArgument(new BeMNormal(">30MPa"));
            m = new BeMath(f);
            pR.AddContent(m);
            pR.AddContent("时，");

            f = new BeMFragment();
            f.AddArgument(new BeMSub(new BeMNormal("ζ"), new BeMNormal("s")));
            f.AddArgument(new BeMNormal("=0.2"));
            m = new BeMath(f);
            pR.AddContent(m);
            pR.AddContent("。");

            m_wordDoc.AddParagraph(pR);

            m = new BeMath(new BeMSub(new BeMNormal("l"), new BeMNormal("i")));
            pR = new BeParagraph();
            pR.AddContent(m);
            pR.AddContent("——承台底面或局部冲刷线以下各土层的厚度。");
            m_wordDoc.AddParagraph(pR);

            m = new BeMath(new BeMSub(new BeMNormal("q"), new BeMNormal("ik")));
            pR = new BeParagraph();
            pR.AddContent(m);
            pR.AddContent( "——与");
            m = new BeMath(new BeMSub(new BeMNormal("l"), new BeMNormal("i")));
            pR.AddContent(m);
            pR.AddContent( "对应的各土层与桩侧的摩阻力标准值。");
            m_wordDoc.AddParagraph(pR);

            m = new BeMath(new BeMNormal("n"));
            pR = new BeParagraph();
            pR.AddContent(m);
            pR.AddContent( "——土的层数，强风化和全风化岩层按土层考虑。");
            m_wordDoc.AddParagraph(pR);
        }



        #region 加计算依据及基本信息段落----------------------
        /// <summary>
        /// 增加计算依据
        /// </summary>
        private void AddBasicInfo()
        {

            //插入基本信息
            m_wordDoc.AddParagraph("计算依据", ParagraphStyleTypes.Heading1);
            // Defining the short name 《规范》 here lets the later formula text cite it by that name.
            this.m_wordDoc.AddParagraph("（1）《公路桥涵地基与基础设计规范》JTG D63-2007（后简称《规范》）");
            this.m_wordDoc.AddParagraph("（2）工程地质资料");

            m_wordDoc.AddParagraph("基本资料", ParagraphStyleTypes.Heading1);

            // The pile type string is inserted unchanged, but as a level-2 heading and not as body
            // text.
            string pileTypeString = string.Format("本桩基为{0}。", m_reader.m_pileType);
            m_wordDoc.AddParagraph(pileTypeString, ParagraphStyleTypes.Heading2);

            m_wordDoc.AddParagraph("桩基基本参数", ParagraphStyleTypes.Heading2);
            // This overload takes a plain symbol prefix such as "N=". The calls below use a second
            // overload that takes a base symbol and a subscript ("c", "1"), so c1, c2 and ht
            // render subscripted.
            this.AddBasicInfo("（1）桩顶作用力：", "N=", m_reader.m_N, BeMUnit.Ins.kN);
            this.AddBasicInfo("（2）桩基直径：", "d=", m_reader.m_diameter, BeMUnit.Ins.m);
            // The coefficients c1 and c2 are dimensionless, so no unit is passed.
            AddBasicInfo("（3）端阻发挥系数：", "c", "1", m_reader.m_c1, null);
            AddBasicInfo("（4）侧阻发挥系数：", "c", "2", m_reader.m_c2, null);
            AddBasicInfo("（5）桩顶下冲刷深度：", "h", "t", m_reader.m_ht, BeMUnit.Ins.m);
            //地质信息

            m_wordDoc.AddParagraph("土层参数", ParagraphStyleTypes.Heading2);
            m_wordDoc.AddParagraph("所采用的钻孔资料为：" + m_reader.m_zkName);


            m_wordDoc.AddParagraph("表1. 桩位处土层参数", ParagraphStyleTypes.Caption, JustificationValues.Center);
            BeTable ta = new BeTable();
            // There are seven widths, one for each header cell below. Adding or removing a column
            // means changing both this array and the cells added for each row.
            ta.ColumnWidths = new double[] { 10, 13, 18, 15, 15, 15, 13 };
            ta.HorAlignment = HorizontalAlignmentValues.Center;
            // One header row plus one row per soil layer. For example, 3 layers give RowCount 4
            // and 28 cells in all. With no layers, only the header row is produced.
            ta.RowCount = m_reader.m_soilLayers.Count + 1;
            // Cells go into one flat list in row-major order: seven header cells, then seven per
            // layer in the same column order.
            List<BeTableCell> Celllist = new List<BeTableCell>();
            BeTableCell cell = new BeTableCell("土层", BeColor.Black);
            Celllist.Add(cell);
            cell = new BeTableCell("厚度(m)", BeColor.Black);
            Celllist.Add(cell);
            cell = new BeTableCell("土层类别", BeColor.Black);
            Celllist.Add(cell);
            BeParagraph pWeight = new BeParagraph();
            pWeight.AddContent("土重度");
            // The weight header is a paragraph, not plain text, so the kN/m³ unit can be shown as
            // an equation in parentheses.
            pWeight.AddContent(new BeMath( new BeMDelimiter(BeMUnit.Ins.kNPerm3, "(", ")")));
            cell = new BeTableCell();
            cell.Content = pWeight;
            Celllist.Add(cell);
            cell = new BeTableCell("单轴抗压强度标准值(kPa)", BeColor.Black);
            Celllist.Add(cell);
            cell = new BeTableCell("摩阻力标准值(kPa)", BeColor.Black);
            Celllist.Add(cell);
            cell = new BeTableCell("透水性", BeColor.Black);
            Celllist.Add(cell);

            List<SoilLayer> soilLayers = m_reader.m_soilLayers;

            // Layers are numbered from 1 in list order. The number shown is the row position, not
            // a value stored in SoilLayer.
            var i = 1;
            foreach (SoilLayer layer in soilLayers)
            {

                cell = new BeTableCell(i.ToString(), BeColor.Black);
                Celllist.Add(cell);

                // The field order here must match the header order (thickness, name, weight, frk,
                // qik, water); any mismatch puts values under the wrong column.
                cell = new BeTableCell(layer.thickness, BeColor.Black);
                Celllist.Add(cell);

                cell = new BeTableCell(layer.name, BeColor.Black);
                Celllist.Add(cell);

                cell = new BeTableCell(layer.weight, BeColor.Black);
                Celllist.Add(cell);

                cell = new BeTableCell(layer.frk, BeColor.Black);
                Celllist.Add(cell);

                cell = new BeTableCell(layer.qik, BeColor.Black);
                Celllist.Add(cell);

                cell = new BeTableCell(layer.water, BeColor.Black);
                Celllist.Add(cell);



                i++;
            }

            // The whole list is assigned at once, after every row has been added, so RowCount and
            // the cell count agree: 7 × (layers + 1).
            ta.Cells = Celllist;
            m_wordDoc.AddTable(ta);
        }

        #endregion 加计算依据及基本信息段落<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<-------------------------------------
    }//end class
}//end namespace
