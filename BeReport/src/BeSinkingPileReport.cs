/*
 * Builds the Word calculation report for a sinking pile. CreateReport loads the data file into a
 * SinkingPileDataReader, then writes the cover page, the basis and input data, the formulas and
 * the results, all between Start and End. Every section prints numbers stored as strings in
 * m_reader, so the data must be read before any section is added. GetRaTotalFormula,
 * GetFrictionForceFormula and GetBearingCapacityFormula build shared expressions, so the formula
 * section and the result section print the same terms. The result section parses the allowable
 * value and the design load to choose the verdict text and its colour.
 */
using System;
using System.Collections.Generic;
using WordReport;
using DocumentFormat.OpenXml.Wordprocessing;

namespace BeReport
{
/// <summary>
/// 桩基础计算书报告类
/// </summary>
public class BeSinkingPileReport : BePileReport
{

    /// <summary>
    /// Holds the parsed calculation data. It is set only in CreateReport, so the Add methods below
    /// must not run before it.
    /// </summary>
    private SinkingPileDataReader m_reader;

    ///<summary>
    ///根据给定的计算数据和文件名生成报告
    ///</summary>
    public void CreateReport()
    {
        // The path comes from m_dataFileName, which is not declared in this class. Read must run
        // before Start and the section writers because they all print m_reader fields, and End is
        // called only after every section has been added.
        m_reader = new SinkingPileDataReader(m_dataFileName);
        //读取计算数据
        m_reader.Read();
        //开始生成报表
        Start();
        //1.求出首页信息，添加首页
        AddCoverPage(m_reader.m_title, m_reader.m_analyser, m_reader.m_checker);
        //2.添加计算依据
        AddBasicInfo();

        //开始业务相关报表计算*************************************
        //3.添加计算公式
        AddAnalysisFormula();
        //4.添加计算结果
        AddAnalysisResult();
        //生成报表***********************************************
        End();
    }

    /// <summary>
    /// Writes the numeric results in this order: the pile end layer and length, side friction, end
    /// resistance, allowable value, load, and then the verdict. Each value is appended to its
    /// formula as a "=value " BeMNormal followed by a unit, so numbers appear exactly as the reader
    /// stored them, with no rounding here.
    /// </summary>
    private void AddAnalysisResult()
    {

        //桩基承载力计算
        m_wordDoc.AddParagraph("桩基承载力计算", ParagraphStyleTypes.Heading1);
        // The layer number is concatenated straight from the reader string.
        m_wordDoc.AddParagraph("通过计算得出桩端支承在第" + m_reader.m_nlayerOfPileEnd + "层土内。");
        


        // This is inline math inside a text paragraph: the math object is added as paragraph
        // content, unlike the display equations below, which go through AddMath.
        BeParagraph p = new BeParagraph();
        p.AddContent("计算出的桩长");
        BeMFragment frag = new BeMFragment();
        frag.AddArgument(new BeMNormal("L="+m_reader.m_L+" "));
        frag.AddArgument(BeMUnit.Ins.m);
        BeMath math = new BeMath(frag);
        p.AddContent(math);
        p.AddContent("。");
        m_wordDoc.AddParagraph(p);
        

        //桩侧摩阻力计算
        m_wordDoc.AddParagraph("桩侧摩阻力计算", ParagraphStyleTypes.Heading2);

        // frag gets a new fragment before each equation, because appending to the old object would
        // extend the previous formula.
        frag = new BeMFragment();
        frag.AddArgument(GetFrictionForceFormula());
        frag.AddArgument(new BeMNormal("="+m_reader.m_frictionForce+" "));
        frag.AddArgument(BeMUnit.Ins.kN);
        math = new BeMath(frag);
        m_wordDoc.AddMath(math);


        //桩端阻力计算
        m_wordDoc.AddParagraph("桩端阻力计算", ParagraphStyleTypes.Heading2);
        m_wordDoc.AddParagraph("桩端阻力：");
        frag = new BeMFragment();
        frag.AddArgument(GetBearingCapacityFormula());
        frag.AddArgument(new BeMNormal("="+m_reader.m_ApQr+" "));
        frag.AddArgument(BeMUnit.Ins.kN);
        math = new BeMath(frag);
        m_wordDoc.AddMath(math);

        //桩基容许值计算
        m_wordDoc.AddParagraph("桩基承载力容许值计算", ParagraphStyleTypes.Heading2);

        frag = new BeMFragment();
        frag.AddArgument(GetRaTotalFormula());
        frag.AddArgument(new BeMNormal("=" + m_reader.m_Ra+" "));
        frag.AddArgument(BeMUnit.Ins.kN);
        math = new BeMath(frag);
        m_wordDoc.AddMath(math);


        //荷载计算
        m_wordDoc.AddParagraph("荷载计算", ParagraphStyleTypes.Heading1);
        m_wordDoc.AddParagraph("设计荷载：");
        // GetRFormula is inherited and already returns a BeMath, so it is added without wrapping.
        math = GetRFormula();
        m_wordDoc.AddMath(math);



        p = new BeParagraph();
        p.AddContent("桩顶作用力  ");

        frag = new BeMFragment();
        frag.AddArgument(new BeMNormal("N="+m_reader.m_N+" "));
        frag.AddArgument(BeMUnit.Ins.kN);
        math = new BeMath(frag);
        p.AddContent(math);
        m_wordDoc.AddParagraph(p);

        p = new BeParagraph();
        p.AddContent("钢筋混凝土重度  ");
        frag = new BeMFragment();
        // BeMSub renders G with subscript b.
        frag.AddArgument(new BeMSub(new BeMNormal("G"),new BeMNormal("b")));
        frag.AddArgument(new BeMNormal("=" + m_reader.m_Gb + " "));
        frag.AddArgument(BeMUnit.Ins.kNPerm3);
        math = new BeMath(frag);
        p.AddContent(math);
        m_wordDoc.AddParagraph(p);

        m_wordDoc.AddParagraph("所以");
        frag = new BeMFragment();
        frag.AddArgument(new BeMNormal("R="+m_reader.m_R+" "));
        frag.AddArgument(BeMUnit.Ins.kN);
        math = new BeMath(frag);
        m_wordDoc.AddMath(math);




        m_wordDoc.AddParagraph("计算结果", ParagraphStyleTypes.Heading1);

        // double.Parse uses the current culture and throws FormatException if either string is not
        // a number. The exception then leaves CreateReport before End runs.
        double tra = double.Parse(m_reader.m_Ra);
        double tr = double.Parse(m_reader.m_R);
        String compareSig;
        String noStr;
        BeColor conc;
        // Equal values count as satisfying. For Ra=100 and R=100 the sign is ≥, noStr stays empty
        // and the text is black. For Ra=100 and R=120 the sign is ＜, noStr inserts the negation
        // and the verdict turns red.
        if (tra >= tr)
        {
            compareSig = "≥";
            noStr = "";
            conc = BeColor.Black;
        }
        else
        {
            compareSig = "＜";
            noStr = "不";
            conc = BeColor.Red;
        }
        m_wordDoc.AddParagraph("因为");
        frag = new BeMFragment();
        frag.AddArgument(GetRaFormula());
        frag.AddArgument(new BeMNormal("=" + m_reader.m_Ra + " "));
        frag.AddArgument(BeMUnit.Ins.kN);
        math = new BeMath(frag);
        m_wordDoc.AddMath(math);

        frag = new BeMFragment();
        frag.AddArgument(new BeMNormal("R=" + m_reader.m_R + " "));
        frag.AddArgument(BeMUnit.Ins.kN);
        math = new BeMath(frag);
        m_wordDoc.AddMath(math);

        // Prints the symbolic comparison without numbers, using the sign chosen above.
        frag = new BeMFragment();
        frag.AddArgument(GetRaFormula());
        frag.AddArgument(new BeMNormal(compareSig+"R"));
        math = new BeMath(frag);
        m_wordDoc.AddMath(math);


        m_wordDoc.AddParagraph("所以");

        BeParagraph rel = new BeParagraph();
        rel.HorAligment = JustificationValues.Center;
        // The verdict sentence carries the colour chosen above, and noStr decides whether it says
        // the requirement is met or not met.
        rel.AddContent("桩基承载力"+noStr+"满足要求",0,conc, true, false, UnderlineValues.None);
        m_wordDoc.AddParagraph(rel);

        m_wordDoc.AddParagraph("承载力富余度为");
        frag = new BeMFragment();
        // The margin is displayed as (Ra − R)/R × 100%, but the printed number is m_RRatio from
        // the data file, not computed from tra and tr. For Ra=130 and R=100 the formula
        // corresponds to 30%.
        BeMFragment over = new BeMFragment();
        over.AddArgument(GetRaFormula());
        over.AddArgument(new BeMNormal("-R"));      
        frag.AddArgument(new BeMFraction(over,new BeMNormal("R")));
        frag.AddArgument(new BeMNormal("×100％="+m_reader.m_RRatio+"％"));
        math = new BeMath(frag);
        m_wordDoc.AddMath(math);
    }

    /// <summary>
    /// Builds the allowable-value equation: the inherited GetRaFormula symbol, "=", one half, and
    /// then the friction term plus the end-bearing term inside parentheses. It carries no numeric
    /// value, so callers append their own.
    /// </summary>
    private BeMFragment GetRaTotalFormula()
    {
        BeMFragment frag = new BeMFragment();
        frag.AddArgument(GetRaFormula());
        frag.AddArgument(new BeMNormal("="));
        frag.AddArgument(new BeMFraction(new BeMNormal("1"),new BeMNormal("2")));
        
        BeMFragment delim = new BeMFragment();
        delim.AddArgument(GetFrictionForceFormula());
        delim.AddArgument(new BeMNormal("+"));
        delim.AddArgument(GetBearingCapacityFormula());
        frag.AddArgument(new BeMDelimiter(delim, "(", ")"));
        return frag;
    }

    /// <summary>
    /// Builds u followed by a summation from i=1 to n. The summand is αi, li and qik placed side by
    /// side in one fragment.
    /// </summary>
    private BeMFragment GetFrictionForceFormula()
    {
        BeMFragment frag = new BeMFragment();
        frag.AddArgument(new BeMNormal("u"));
        BeMFragment summand = new BeMFragment();
        summand.AddArgument(new BeMSub(new BeMNormal("α"), new BeMNormal("i")));
        summand.AddArgument(new BeMSub(new BeMNormal("l"), new BeMNormal("i")));
        summand.AddArgument(new BeMSub(new BeMNormal("q"), new BeMNormal("ik")));

        BeMNary sum = new BeMNary(summand, new BeMNormal("i=1"), new BeMNormal("n"));
        sum.AccentChar = "∑";
        // UnderOver puts i=1 below the ∑ sign and n above it, instead of to its right.
        sum.LimitLocation = DocumentFormat.OpenXml.Math.LimitLocationValues.UnderOver;

        frag.AddArgument(sum);
        return frag;
    }

    /// <summary>
    /// Builds the end-bearing term αr·Ap·qrk with no value attached, so callers append their own
    /// "=value".
    /// </summary>
    private BeMFragment GetBearingCapacityFormula()
    {
        BeMFragment product = new BeMFragment();
        product.AddArgument(new BeMSub(new BeMNormal("α"), new BeMNormal("r")));
        product.AddArgument(new BeMSub(new BeMNormal("A"), new BeMNormal("p")));
        product.AddArgument(new BeMSub(new BeMNormal("q"), new BeMNormal("rk")));
        return product;
    }




    ///<summary>
    ///添加计算公式
    ///</summary>
    private void AddAnalysisFormula()
    {
        //添加计算公式章节的标题
        m_wordDoc.AddParagraph("计算公式", ParagraphStyleTypes.Heading1);
        BeParagraph p;

        //添加正文里面的文字段
        m_wordDoc.AddParagraph("本桩基按沉桩计算，根据《规范》第5.3.3条，桩基承载力容许值按下式计算：");
        m_wordDoc.AddParagraph("《规范》式5.3.3-3:");
        //添加絮文内的公式段
        BeMath math = new BeMath(GetRaTotalFormula());
        m_wordDoc.AddMath(math);

        //添加正文里面的文字段
        m_wordDoc.AddParagraph("式中：");
        // The symbol definitions follow. Each paragraph starts with the symbol as inline math,
        // then a dash and a description, and u and Ap also show their values from the reader.
        BeMFragment frag = new BeMFragment();
        frag.AddArgument(GetRaFormula());
        math = new BeMath(frag);



        p = new BeParagraph();
        p.AddContent(math);
        p.AddContent("——单桩承载力容许值，桩身自重与置换土重的差值作为荷载考虑。");
        m_wordDoc.AddParagraph(p);

        math = new BeMath(new BeMNormal("u"));
        p = new BeParagraph();
        p.AddContent(math);
        p.AddContent("——桩身周长。       对本桩基    ");

        frag = new BeMFragment();
        // u is shown as πD followed by the reader's value; no multiplication is done here.
        frag.AddArgument(new BeMNormal("u=πD="+m_reader.m_u+"  "));
        frag.AddArgument(BeMUnit.Ins.m );
        math = new BeMath(frag);

        p.AddContent(math);
        m_wordDoc.AddParagraph(p);

        math = new BeMath(new BeMSub(new BeMNormal("A"), new BeMNormal("p")));
        p = new BeParagraph();
        p.AddContent(math);
        p.AddContent("——桩端截面面积。       对本桩基    ");
        frag = new BeMFragment();
        frag.AddArgument(new BeMSub(new BeMNormal("A"), new BeMNormal("p")));
        frag.AddArgument(new BeMNormal("="));
        frag.AddArgument(new BeMFraction(new BeMNormal("1"), new BeMNormal("4")));
        frag.AddArgument(new BeMNormal("π"));
        // BeMSuper renders D squared for Ap = πD²/4.
        frag.AddArgument(new BeMSuper(new BeMNormal("D"), new BeMNormal("2")));
        frag.AddArgument(new BeMNormal("="+m_reader.m_Ap+"  "));
        frag.AddArgument(BeMUnit.Ins.m2);
        math = new BeMath(frag);
        p.AddContent(math);
        m_wordDoc.AddParagraph(p);

        math = new BeMath(new BeMNormal("n"));



        p = new BeParagraph();
        p.AddContent(math);
        p.AddContent("——土的层数。");
        m_wordDoc.AddParagraph(p);

        math = new BeMath(new BeMSub(new BeMNormal("l"), new BeMNormal("i")));
        p = new BeParagraph();
        p.AddContent(math);
        p.AddContent("——承台底面或局部冲刷线以下各土层的厚度（m）。");
        m_wordDoc.AddParagraph(p);

        math = new BeMath(new BeMSub(new BeMNormal("q"), new BeMNormal("ik")));
        p = new BeParagraph();
        p.AddContent(math);
        // One paragraph can mix several math objects with text: here the description of qik refers
        // back to li inline.
        p.AddContent("——与");
        math = new BeMath(new BeMSub(new BeMNormal("l"), new BeMNormal("i")));
        p.AddContent(math);
        p.AddContent("对应的各土层与桩侧的摩阻力标准值。");
        m_wordDoc.AddParagraph(p);
        math = new BeMath(new BeMSub(new BeMNormal("q"), new BeMNormal("rk")));
        p = new BeParagraph();
        p.AddContent(math);
        p.AddContent("——桩端处土的承载力标准值（kPa）。");
        m_wordDoc.AddParagraph(p);


        math = new BeMath(new BeMSub(new BeMNormal("α"), new BeMNormal("i")));
        p = new BeParagraph();
        p.AddContent(math);
        p.AddContent("、");
        math = new BeMath(new BeMSub(new BeMNormal("α"), new BeMNormal("r")));
        p.AddContent(math);
        p.AddContent("——分别为振动沉桩对各土层桩侧摩阻力和桩端承载力的影响系数。");
        m_wordDoc.AddParagraph(p);
    }

    ///<summary>
    ///添加计算依据内容
    ///</summary>
    private void AddBasicInfo()
    {
        //添加计算依据
        m_wordDoc.AddParagraph("计算依据", ParagraphStyleTypes.Heading1);

        //添加规范
        m_wordDoc.AddParagraph("（1）《公路桥涵地基与基础设计规范》JTG D63-2007（后简称《规范》）");
        m_wordDoc.AddParagraph("（2）工程地质资料");

        m_wordDoc.AddParagraph("基本资料", ParagraphStyleTypes.Heading1);
        //添加桩类型
        String pileTypeStr = string.Format("本桩基为{0}。", m_reader.m_pileType);
        m_wordDoc.AddParagraph(pileTypeStr, ParagraphStyleTypes.Heading2);
        m_wordDoc.AddParagraph("桩基基本参数", ParagraphStyleTypes.Heading2);
        //添加桩基基本参数列表
        AddBasicInfo("（1）桩顶作用力：", "N=", m_reader.m_N, BeMUnit.Ins.kN);
        AddBasicInfo("（2）桩基直径：", "d=", m_reader.m_diameter, BeMUnit.Ins.m);
        AddBasicInfo("（3）桩顶下冲刷深度：", "h", "t", m_reader.m_ht, BeMUnit.Ins.m);
        AddBasicInfo("（4）桩侧摩阻力影响系数：", "α", "i", m_reader.m_alphaI, null);
        AddBasicInfo("（5）桩端承载力影响系数：", "α", "r", m_reader.m_alphaR, null);
        //土层参数表



        m_wordDoc.AddParagraph("土层参数", ParagraphStyleTypes.Heading2);
        m_wordDoc.AddParagraph("所采用的钻孔资料为："+m_reader.m_zkName);
        m_wordDoc.AddParagraph("表1. 桩位处土层参数", ParagraphStyleTypes.Caption, DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Center);


        BeTable table = new BeTable();
        // There are seven widths for the seven columns filled below. Each row must receive exactly
        // seven cells to keep the grid aligned.
        table.ColumnWidths = new double[] { 10, 13, 18, 15, 15, 15, 13 };
        table.HorAlignment = DocumentFormat.OpenXml.Wordprocessing.HorizontalAlignmentValues.Center;
        // The table has one header row plus one row per soil layer. With 3 layers that gives 4
        // rows and 28 cells.
        table.RowCount = m_reader.m_soilLayers.Count + 1;



        // Cells are added in row-major order, header first, so each row's cells must follow the
        // header column order.
        List<BeTableCell> cells = new List<BeTableCell>();


        BeTableCell c;
        c = new BeTableCell("土层", BeColor.Black);
        cells.Add(c);

        c = new BeTableCell("厚度(m)", BeColor.Black);
        cells.Add(c);

        c = new BeTableCell("土层类别", BeColor.Black);
        cells.Add(c);

        // The unit-weight header contains math, so it is built as a paragraph and assigned to
        // Content instead of using the text constructor.
        BeParagraph p = new BeParagraph();
        p.AddContent("土重度");
        p.AddContent(new BeMath(new BeMDelimiter(BeMUnit.Ins.kNPerm3, "(", ")")));

        c = new BeTableCell();
        c.Content = p;
        cells.Add(c);

        c = new BeTableCell("摩阻力标准值(kPa)", BeColor.Black);
        cells.Add(c);

        c = new BeTableCell("承载力标准值(kPa)", BeColor.Black);
        cells.Add(c);

        c = new BeTableCell("透水性", BeColor.Black);
        cells.Add(c);

        // Layers are numbered from 1 in list order; the number is generated here, not read from
        // the layer.
        int i = 1;
        foreach (SoilLayer layer in m_reader.m_soilLayers)
        {
            c = new BeTableCell((i).ToString(), BeColor.Black);
            cells.Add(c);

            c = new BeTableCell(layer.thickness, BeColor.Black);
            cells.Add(c);

            c = new BeTableCell(layer.name, BeColor.Black);
            cells.Add(c);

            c = new BeTableCell(layer.weight, BeColor.Black);
            cells.Add(c);

            c = new BeTableCell(layer.qik, BeColor.Black);
            cells.Add(c);

            c = new BeTableCell(layer.qrk, BeColor.Black);
            cells.Add(c);

            c = new BeTableCell(layer.water, BeColor.Black);
            cells.Add(c);

            i++;
        }

        table.Cells = cells;

        m_wordDoc.AddTable(table);
    }
}
}
