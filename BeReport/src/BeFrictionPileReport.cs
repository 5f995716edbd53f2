/*
 * Turns the numbers read from a friction-pile data file into a Word calculation report: heading,
 * basis, pile and soil data, formulas, bearing-capacity results and a pass/fail verdict.
 * CreateReport is the entry point and the only place m_reader is filled, so every other method
 * here relies on it having run first. AddBasicInfo, AddFormula and AddResult append sections in
 * the order they are called. The Get…Formula helpers build formula fragments on demand so the same
 * formula can be shown both in the formula section and again in the results. Reader values are
 * strings printed as given; only a few are parsed to numbers, and only to choose comparison signs
 * and the verdict.
 */
using System;
using WordReport;
namespace BeReport
{
    /// <summary>
    /// 摩擦桩计算书
    /// </summary>
    public class BeFrictionPileReport : BePileReport
    {
        /// <summary>
        /// Data source for every section; assigned only in CreateReport, so calling AddResult,
        /// AddFormula or AddBasicInfo before it would dereference an unset field.
        /// </summary>
        private FrictionPileDataReader m_reader;

        public void CreateReport()
        {
            // The reader is built from the base-class data file name, and Read must finish before
            // any section is written, because each Add method reads its fields directly.
            m_reader = new FrictionPileDataReader(m_dataFileName);
            m_reader.Read();

            // Start comes before any content and End after the last section; the calls between
            // them are appended in sequence, so their order here is the order of the sections in
            // the report.
            Start();
            AddCoverPage(m_reader.m_title, m_reader.m_analyser, m_reader.m_checker);
            AddBasicInfo();
            AddFormula();
            AddResult();
            End();
        }

        private void AddResult()
        {
            m_wordDoc.AddParagraph("桩基承载力计算", ParagraphStyleTypes.Heading1);
            m_wordDoc.AddParagraph("通过计算得出桩端支承在第" + m_reader.m_nlayerOfPileEnd + "层土内。");

           // Pile length is shown as an inline equation inside a text paragraph; later AddMath
           // calls place an equation on its own.
           BeParagraph paragraph = new BeParagraph();
            paragraph.AddContent("计算出的桩长");
            BeMFragment mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMNormal("L=" + m_reader.m_L + " "));
            mathFragment.AddArgument(BeMUnit.Ins.m);
            BeMath math = new BeMath(mathFragment);
            paragraph.AddContent(math);
            paragraph.AddContent("。");
            m_wordDoc.AddParagraph(paragraph);

            m_wordDoc.AddParagraph("桩侧摩阻力计算", ParagraphStyleTypes.Heading2);
            mathFragment = new BeMFragment();
            // A new friction-force fragment is followed by "= value kN", so the report shows the
            // symbolic sum and then the value read from the file.
            mathFragment.AddArgument(GetFrictionForceFormula());
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_frictionForce + " "));
            mathFragment.AddArgument(BeMUnit.Ins.kN);
            math = new BeMath(mathFragment);
            m_wordDoc.AddMath(math);
           
            m_wordDoc.AddParagraph("桩端阻力计算", ParagraphStyleTypes.Heading2);
            m_wordDoc.AddParagraph("首先计算桩端处土的承载力容许值：");
            math = new BeMath(GetQrFormula());
            m_wordDoc.AddMath(math);
            // Converts the 1-based layer number to a 0-based list index, e.g. "3" becomes 2.
            // int.Parse throws if the string is not an integer, and the range check below keeps an
            // out-of-range number from indexing past the list.
            int nPileEndSoil = int.Parse(m_reader.m_nlayerOfPileEnd) - 1;
            SoilLayer soilLayer;
            if (nPileEndSoil >= 0 && nPileEndSoil < m_reader.m_soilLayers.Count)
            {
                soilLayer = m_reader.m_soilLayers[nPileEndSoil];
            }
            else
            {
                // When the index falls outside the soil-layer list, default(SoilLayer) is used
                // instead of throwing, and its fa0, k2 and water fields supply the values printed
                // below.
                soilLayer = default(SoilLayer);
            }

            m_wordDoc.AddParagraph("根据桩基基本参数和桩端处土层参数可知：");
            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMSub(new BeMNormal("m"), new BeMNormal("0")));
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_m0));
            math = new BeMath(mathFragment);
            m_wordDoc.AddMath(math);

            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMNormal("["));
            mathFragment.AddArgument(new BeMSub(new BeMNormal("f"), new BeMNormal("a0")));
            // Here the brackets around f_a0 are plain text, not a BeMDelimiter as in GetQrFormula,
            // so they do not scale with their content.
            mathFragment.AddArgument(new BeMNormal("]=" + soilLayer.fa0 + "  "));
            mathFragment.AddArgument(BeMUnit.Ins.kPa);
            math = new BeMath(mathFragment);
            m_wordDoc.AddMath(math);

            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMSub(new BeMNormal("k"), new BeMNormal("2")));
            mathFragment.AddArgument(new BeMNormal("=" + soilLayer.k2));
            math = new BeMath(mathFragment);
            m_wordDoc.AddMath(math);

            paragraph = new BeParagraph();
            paragraph.AddContent("桩基计算埋置深度：");
            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMNormal("h=L-"));
            mathFragment.AddArgument(new BeMSub(new BeMNormal("h"), new BeMNormal("t")));
            // The label reads h=L-h_t, but the value printed is m_LActual taken from the reader;
            // it is not computed here.
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_LActual + "  "));
            mathFragment.AddArgument(BeMUnit.Ins.m);
            math = new BeMath(mathFragment);
            paragraph.AddContent(math);
            m_wordDoc.AddParagraph(paragraph);

            paragraph = new BeParagraph();
            // The layer's water field is inserted as text into the sentence, followed by the h/D
            // ratio read from the file.
            paragraph.AddContent("桩端处土层" + soilLayer.water + "且：");
            mathFragment = new BeMFragment();
            BeMFraction bemFraction = new BeMFraction(new BeMNormal("h"), new BeMNormal("D"));
            // A linear fraction renders as h/D on one line instead of stacked, so it fits inside
            // the sentence.
            bemFraction.Type = DocumentFormat.OpenXml.Math.FractionTypeValues.Linear;
            mathFragment.AddArgument(bemFraction);
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_lDividD));
            math = new BeMath(mathFragment);
            paragraph.AddContent(math);
            m_wordDoc.AddParagraph(paragraph);

            paragraph = new BeParagraph();
            paragraph.AddContent("根据《规范》表5.3.3-2：");
            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMNormal("λ"));
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_lamida));
            math = new BeMath(mathFragment);
            paragraph.AddContent(math);
            m_wordDoc.AddParagraph(paragraph);

            paragraph = new BeParagraph();
            paragraph.AddContent("土的加权平均重度：");
            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMSub(new BeMNormal("γ"), new BeMNormal("2")));
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_gama2));
            mathFragment.AddArgument(BeMUnit.Ins.kNPerm3);
            math = new BeMath(mathFragment);
            paragraph.AddContent(math);
            m_wordDoc.AddParagraph(paragraph);

            // Both values are parsed only to pick the comparison sign; the printed text still uses
            // the original strings. double.Parse follows the current culture and throws a
            // FormatException on non-numeric text.
            double qrTemp = double.Parse(m_reader.m_qrTemp);
            double qrMax = double.Parse(m_reader.m_qrMax);
            string comparePrefix;
            // Example: qrTemp 1200 and qrMax 1150 give "＞". Any value that is not strictly
            // greater, equal values included, takes the else branch and prints "＜".
            if (qrTemp > qrMax)
            {
                comparePrefix = "＞";
            }
            else
            {
                comparePrefix = "＜";
            }

            m_wordDoc.AddParagraph("故");
            mathFragment = new BeMFragment();
            // Restates the q_r formula, then its computed value and the limit with the chosen
            // sign, all on one equation line ending in "(限值)".
            mathFragment.AddArgument(GetQrFormula());
            string qrTempString = "=" + m_reader.m_qrTemp;
            qrTempString += "  ";
            mathFragment.AddArgument(new BeMNormal(qrTempString));
            mathFragment.AddArgument(BeMUnit.Ins.kPa);
            string qrMaxString = comparePrefix + m_reader.m_qrMax;
            qrMaxString += "  ";
            mathFragment.AddArgument(new BeMNormal(qrMaxString));
            mathFragment.AddArgument(BeMUnit.Ins.kPa);
            mathFragment.AddArgument(new BeMNormal("(限值)"));
            math = new BeMath(mathFragment);
            m_wordDoc.AddMath(math);

            m_wordDoc.AddParagraph("所以");
            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMSub(new BeMNormal("q"), new BeMNormal("r")));
            // The q_r used from here on is the reader's m_qr value; the choice between the
            // calculated value and the limit is not made in this class.
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_qr + "  "));
            mathFragment.AddArgument(BeMUnit.Ins.kPa);
            math = new BeMath(mathFragment);
            m_wordDoc.AddMath(math);

            paragraph = new BeParagraph();
            paragraph.AddContent("则桩端阻力：");
            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMSub(new BeMNormal("A"), new BeMNormal("p")));
            mathFragment.AddArgument(new BeMSub(new BeMNormal("q"), new BeMNormal("r")));
            // A_p q_r is shown as two adjacent subscripted symbols, i.e. a product, followed by
            // the reader's end-resistance value.
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_ApQr + " "));
            mathFragment.AddArgument(BeMUnit.Ins.kN);
            math = new BeMath(mathFragment);
            paragraph.AddContent(math);
            m_wordDoc.AddParagraph(paragraph);

            m_wordDoc.AddParagraph("桩基承载力容许值计算", ParagraphStyleTypes.Heading2);
            mathFragment = new BeMFragment();
            // The full capacity formula is the same fragment AddFormula shows, now followed by the
            // reader's total Ra.
            mathFragment.AddArgument(GetRaTotalFormula());
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_Ra + " "));
            mathFragment.AddArgument(BeMUnit.Ins.kN);
            math = new BeMath(mathFragment);
            m_wordDoc.AddMath(math);
            
            m_wordDoc.AddParagraph("荷载计算", ParagraphStyleTypes.Heading1);
            m_wordDoc.AddParagraph("设计荷载：");
            // GetRFormula returns a finished BeMath and is passed straight to AddMath, unlike the
            // fragment helpers, which are wrapped in new BeMath first.
            math = GetRFormula();
            m_wordDoc.AddMath(math);

            m_wordDoc.AddParagraph("计算结果", ParagraphStyleTypes.Heading1);

            // Both strings must parse as numbers, otherwise a FormatException ends report
            // generation here, before the verdict section is written.
            double raDouble = double.Parse(m_reader.m_Ra);
            double requiedRaDouble = double.Parse(m_reader.m_R);
            string compareString;
            string notString;
            BeColor paragraphColor;
            // Equality counts as a pass. Example: Ra 2500 and R 2300 give "≥", black text and an
            // empty negation; Ra 2200 and R 2300 give "＜", red text, and "不" inserted so the
            // verdict reads 桩基承载力不满足要求.
            if (raDouble >= requiedRaDouble)
            {
                compareString = "≥";
                paragraphColor = BeColor.Black;
                notString = "";
            }
            else 
            {
                compareString = "＜";
                paragraphColor = BeColor.Red;
                notString = "不";
            }

            m_wordDoc.AddParagraph("因为");
            
            mathFragment = new BeMFragment();
            mathFragment.AddArgument(GetRaFormula());
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_Ra + " "));
            mathFragment.AddArgument(BeMUnit.Ins.kN);
            math = new BeMath(mathFragment);
            m_wordDoc.AddMath(math);

            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMNormal("R=" + m_reader.m_R + " "));
            mathFragment.AddArgument(BeMUnit.Ins.kN);
            math = new BeMath(mathFragment);
            m_wordDoc.AddMath(math);

            mathFragment = new BeMFragment();
            mathFragment.AddArgument(GetRaFormula());
            mathFragment.AddArgument(new BeMNormal(compareString + "R"));
            math = new BeMath(mathFragment);
            m_wordDoc.AddMath(math);

            m_wordDoc.AddParagraph("所以");
            paragraph = new BeParagraph();
            paragraph.HorAligment = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Center;
            // The verdict is centred, and its colour comes from the branch above, so a failing
            // pile is shown in red.
            paragraph.AddContent("桩基承载力" + notString + "满足要求", 0, paragraphColor,
                true, false, DocumentFormat.OpenXml.Wordprocessing.UnderlineValues.None);
            m_wordDoc.AddParagraph(paragraph);

            m_wordDoc.AddParagraph("承载力富余度为");
            mathFragment = new BeMFragment();
            BeMFragment bemFragment = new BeMFragment();
            bemFragment.AddArgument(GetRaFormula());
            bemFragment.AddArgument(new BeMNormal("-R"));
            // Builds the margin as a stacked fraction (Ra − R)/R; the percentage after it is the
            // reader's m_RRatio, not computed here.
            mathFragment.AddArgument(new BeMFraction(bemFragment, new BeMNormal("R")));
            mathFragment.AddArgument(new BeMNormal("×100％=" + m_reader.m_RRatio + "％"));
            math = new BeMath(mathFragment);
            m_wordDoc.AddMath(math);
        }

        /// <summary>
        /// Builds q_r = m_0 λ [ [f_a0] + k_2 γ_2 (h−3) ]: the inner sum goes into a temporary
        /// fragment so the outer square-bracket delimiter encloses it as a single unit. Each call
        /// returns a new fragment.
        /// </summary>
        private BeMFragment GetQrFormula()
        {
            BeMFragment mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMSub(
                new BeMNormal("q"),
                new BeMNormal("r")));
            mathFragment.AddArgument(new BeMNormal("="));
            mathFragment.AddArgument(new BeMSub(
                new BeMNormal("m"),
                new BeMNormal("0")));
            mathFragment.AddArgument(new BeMNormal("λ"));
            BeMFragment tempMathFragment = new BeMFragment();
            // The delimiter draws brackets around the subscripted f_a0, giving the nested [f_a0]
            // inside the outer brackets.
            tempMathFragment.AddArgument(new BeMDelimiter(
                new BeMSub(
                  new BeMNormal("f"),
                  new BeMNormal("a0")), "[", "]"));
            tempMathFragment.AddArgument(new BeMNormal("+"));
            tempMathFragment.AddArgument(new BeMSub(
                  new BeMNormal("k"),
                  new BeMNormal("2")
                  ));
            tempMathFragment.AddArgument(new BeMSub(
                  new BeMNormal("γ"),
                  new BeMNormal("2")
                  ));
            tempMathFragment.AddArgument(new BeMDelimiter(
                   new BeMNormal("h-3"),
                   "(", ")"
                   ));
            mathFragment.AddArgument(new BeMDelimiter(
                tempMathFragment, "[", "]"));
            return mathFragment;
        }

        /// <summary>
        /// Joins the Ra symbol, "=", the friction sum and the A_p q_r term into one fragment;
        /// AddFormula and AddResult each call it, so each gets its own copy.
        /// </summary>
        private BeMFragment GetRaTotalFormula()
        {
            BeMFragment mathFragment = new BeMFragment();
            mathFragment.AddArgument(GetRaFormula());
            mathFragment.AddArgument(new BeMNormal("="));
            mathFragment.AddArgument(GetFrictionForceFormula());
            mathFragment.AddArgument(new BeMNormal("+"));
            mathFragment.AddArgument(new BeMSub(
                new BeMNormal("A"),
                new BeMNormal("p")));
            mathFragment.AddArgument(new BeMSub(
                new BeMNormal("q"),
                new BeMNormal("r")
                ));
            return mathFragment;
        }

        /// <summary>
        /// Builds ½ u Σ_{i=1}^{n} q_ik l_i: the product q_ik l_i goes into a temporary fragment
        /// used as the body of an n-ary operator.
        /// </summary>
        private BeMFragment GetFrictionForceFormula()
        {
            BeMFragment mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMFraction(new BeMNormal("1"), new BeMNormal("2")));
            mathFragment.AddArgument(new BeMNormal("u"));
            BeMFragment tempMathFragment = new BeMFragment();
            tempMathFragment.AddArgument(new BeMSub(new BeMNormal("q"), new BeMNormal("ik")));
            tempMathFragment.AddArgument(new BeMSub(new BeMNormal("l"), new BeMNormal("i")));
            BeMNary bemNary = new BeMNary(tempMathFragment,
                new BeMNormal("i=1"), new BeMNormal("n"));
            // The operator character is set to the summation sign explicitly, and UnderOver places
            // i=1 below it and n above it, not beside it.
            bemNary.AccentChar = "∑";
            bemNary.LimitLocation = DocumentFormat.OpenXml.Math.LimitLocationValues.UnderOver;
            mathFragment.AddArgument(bemNary);
            return mathFragment;
        }

        private void AddFormula()
        {
            m_wordDoc.AddParagraph("计算公式", ParagraphStyleTypes.Heading1);
            m_wordDoc.AddParagraph("本桩基按摩擦桩计算，根据《规范》第5.3.3条，桩基承载力容许值按下式计算：");
            m_wordDoc.AddParagraph("《规范》式5.3.3-1）");
            // The same builders AddResult uses print the general formulas here without values,
            // labelled with their clause numbers in the paragraphs above.
            BeMath math = new BeMath(GetRaTotalFormula());
            m_wordDoc.AddMath(math);

            m_wordDoc.AddParagraph("《规范》式5.3.3-2）");
            math = new BeMath(GetQrFormula());
            m_wordDoc.AddMath(math);

            // Each paragraph below pairs a math symbol with its definition text, and for u, A_p
            // and m_0 it also appends this pile's value from the reader.
            m_wordDoc.AddParagraph("式中：");
            math = new BeMath(GetRaFormula());
            BeParagraph mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            mathParagraph.AddContent("——单桩承载力容许值，桩身自重与置换土重的差值作为荷载考虑。");
            m_wordDoc.AddParagraph(mathParagraph);

            math = new BeMath(new BeMNormal("u"));
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            mathParagraph.AddContent("——桩身周长。       对本桩基    ");
            BeMFragment mathFragment = new BeMFragment();
            // Only the value after πD comes from the reader; π and D are printed as text and no
            // arithmetic is done here.
            mathFragment.AddArgument(new BeMNormal("u=πD=" + m_reader.m_u + "  "));
            mathFragment.AddArgument(BeMUnit.Ins.m);
            math = new BeMath(mathFragment);
            mathParagraph.AddContent(math);
            m_wordDoc.AddParagraph(mathParagraph);

            math = new BeMath(new BeMSub(new BeMNormal("A"), new BeMNormal("p")));
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            mathParagraph.AddContent("——桩端截面面积。       对本桩基    ");
            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMSub(new BeMNormal("A"), new BeMNormal("p")));
            mathFragment.AddArgument(new BeMNormal("="));
            mathFragment.AddArgument(new BeMFraction(new BeMNormal("1"), new BeMNormal("4")));
            mathFragment.AddArgument(new BeMNormal("π"));
            // D² and the m² unit use a superscript element; the area value itself is the reader's
            // m_Ap string.
            mathFragment.AddArgument(new BeMSuper(new BeMNormal("D"), new BeMNormal("2")));
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_Ap + "  "));
            mathFragment.AddArgument(new BeMSuper(new BeMNormal("m"), new BeMNormal("2")));
            math = new BeMath(mathFragment);
            mathParagraph.AddContent(math);
            m_wordDoc.AddParagraph(mathParagraph);

            math = new BeMath(new BeMNormal("n"));
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            mathParagraph.AddContent("——土的层数。");
            m_wordDoc.AddParagraph(mathParagraph);

            math = new BeMath(new BeMSub(new BeMNormal("l"), new BeMNormal("i")));
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            mathParagraph.AddContent("——承台底面或局部冲刷线以下各土层的厚度，扩孔部分不计。");
            m_wordDoc.AddParagraph(mathParagraph);

            math = new BeMath(new BeMSub(new BeMNormal("q"), new BeMNormal("ik")));
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            mathParagraph.AddContent("——与");
            math = new BeMath(new BeMSub(new BeMNormal("l"), new BeMNormal("i")));
            mathParagraph.AddContent(math);
            mathParagraph.AddContent("对应的各土层与桩侧的摩阻力标准值。");
            m_wordDoc.AddParagraph(mathParagraph);

            math = new BeMath(new BeMSub(new BeMNormal("q"), new BeMNormal("r")));
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            // The sand and gravel caps listed here are only report text; this class applies no cap
            // to q_r.
            mathParagraph.AddContent("——桩端处土的承载力容许值，当持力层为砂土、碎石土时，若计算超过下列值时，宜按下列值采用：粉砂1000kPa；细砂1150kPa；中砂、粗砂、砾砂1450kPa；碎石土2750kPa。");
            m_wordDoc.AddParagraph(mathParagraph);

            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMNormal("["));
            mathFragment.AddArgument(new BeMSub(new BeMNormal("f"), new BeMNormal("a0")));
            mathFragment.AddArgument(new BeMNormal("]"));
            math = new BeMath(mathFragment);
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            mathParagraph.AddContent("——桩端处土的承载力基本容许值。");
            m_wordDoc.AddParagraph(mathParagraph);

            math = new BeMath(new BeMSub(new BeMNormal("k"), new BeMNormal("2")));
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            mathParagraph.AddContent("——容许承载力的深度修正系数，根据桩端处持力层土类选用。");
            m_wordDoc.AddParagraph(mathParagraph);

            math = new BeMath(new BeMNormal("h"));
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            // The 40 m limit on h is stated as text only; the h printed in the results is the
            // reader's m_LActual.
            mathParagraph.AddContent("——桩端的埋置深度，计算值不大于40m，当大于40m时按40m计算。");
            m_wordDoc.AddParagraph(mathParagraph);

            math = new BeMath(new BeMSub(new BeMNormal("γ"), new BeMNormal("2")));
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            mathParagraph.AddContent("——桩端以上各土层得平均加权重度，若持力层在水位以下且不透水时，不论桩端以上土层的透水性如何，一律取饱和重度；当持力层透水时则水中部分土层取浮重度。");
            m_wordDoc.AddParagraph(mathParagraph);

            math = new BeMath(new BeMNormal("λ"));
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            mathParagraph.AddContent("——修正系数，按照《规范》表5.3.3-2选用。");
            m_wordDoc.AddParagraph(mathParagraph);

            math = new BeMath(new BeMSub(new BeMNormal("m"), new BeMNormal("0")));
            mathParagraph = new BeParagraph();
            mathParagraph.AddContent(math);
            // The trailing spaces in the text set the gap before the inline m_0 value.
            mathParagraph.AddContent("——清底系数，按照《规范》表5.3.3-3选用。对本桩基   ");
            mathFragment = new BeMFragment();
            mathFragment.AddArgument(new BeMSub(new BeMNormal("m"), new BeMNormal("0")));
            mathFragment.AddArgument(new BeMNormal("=" + m_reader.m_m0));
            math = new BeMath(mathFragment);
            mathParagraph.AddContent(math);

            m_wordDoc.AddParagraph(mathParagraph);
        }

        private void AddBasicInfo()
        {
            m_wordDoc.AddParagraph("计算依据", ParagraphStyleTypes.Heading1);
            m_wordDoc.AddParagraph("（1）《公路桥涵地基与基础设计规范》JTG D63-2007（后简称《规范》）");
            m_wordDoc.AddParagraph("（2）工程地质资料");

            m_wordDoc.AddParagraph("基本资料", ParagraphStyleTypes.Heading1);
            // The pile type from the reader is put into a fixed sentence with string.Format.
            string pileTypeString = string.Format("本桩基为{0}。", m_reader.m_pileType);
            m_wordDoc.AddParagraph(pileTypeString, ParagraphStyleTypes.Heading2);
            m_wordDoc.AddParagraph("桩基基本参数", ParagraphStyleTypes.Heading2);

            // These calls go to base-class AddBasicInfo overloads that share this method's name
            // but take arguments: four for a plain symbol, five for a symbol with a subscript.
            AddBasicInfo("（1）桩顶作用力：", "N=", m_reader.m_N, BeMUnit.Ins.kN);
            AddBasicInfo("（2）桩基直径：", "d=", m_reader.m_diameter, BeMUnit.Ins.m);
            AddBasicInfo("（3）成孔直径：", "D=", m_reader.m_finalDiameter, BeMUnit.Ins.m);
            // m_0 is passed as symbol "m" and subscript "0", with a null unit, since it is printed
            // without one.
            AddBasicInfo("（4）清底系数：", "m", "0", m_reader.m_m0, null);
            AddBasicInfo("（5）桩顶下冲刷深度：", "h", "t", m_reader.m_ht, BeMUnit.Ins.m);

            m_wordDoc.AddParagraph("土层参数", ParagraphStyleTypes.Heading2);
            m_wordDoc.AddParagraph("所采用的钻孔资料为：" + m_reader.m_zkName);
            m_wordDoc.AddParagraph("表1. 桩位处土层参数", ParagraphStyleTypes.Caption,
                DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Center);
            BeTable table = new BeTable();
            // Nine column widths for the nine header cells built below; changing the number of
            // columns means changing this array and the cells added per row together.
            table.ColumnWidths = new double[] { 10, 10, 14, 11, 11, 11, 11, 11, 11};
            table.HorAlignment = DocumentFormat.OpenXml.Wordprocessing.HorizontalAlignmentValues.Center;
            // One header row plus one row per soil layer; e.g. 3 layers give 4 rows.
            table.RowCount = this.m_reader.m_soilLayers.Count+1;
            System.Collections.Generic.List<BeTableCell> cells = new System.Collections.Generic.List<BeTableCell>();

            BeTableCell temp = new BeTableCell("土层", BeColor.Black);
            cells.Add(temp);
            temp = new BeTableCell("厚度(m)", BeColor.Black);
            cells.Add(temp);
            temp = new BeTableCell("土层类别", BeColor.Black);
            cells.Add(temp);
            BeParagraph paragraph = new BeParagraph();
            paragraph.AddContent("土重度");
            // The kN/m³ unit is a math object, so this header cell is built from a paragraph
            // assigned to Content instead of the text-and-colour constructor.
            paragraph.AddContent(new BeMath(new BeMDelimiter(BeMUnit.Ins.kNPerm3,"(",")")));
            temp = new BeTableCell();
            temp.Content = paragraph;
            cells.Add(temp);
            temp = new BeTableCell("承载力基本容许值(kPa)", BeColor.Black);
            cells.Add(temp);
            temp = new BeTableCell("摩阻力标准值(kPa)", BeColor.Black);
            cells.Add(temp);
            temp = new BeTableCell("透水性", BeColor.Black);
            cells.Add(temp);
            temp = new BeTableCell("修正系数(k2)", BeColor.Black);
            cells.Add(temp);
            temp = new BeTableCell("桩端承载力限值(kPa)", BeColor.Black);
            cells.Add(temp);

            int n = 1;
            foreach (SoilLayer soilLayer in this.m_reader.m_soilLayers)
            {
                // Cells go into one flat list row by row, nine per layer in the same order as the
                // headers; e.g. 3 layers give 9 + 27 = 36 cells.
                temp = new BeTableCell(n.ToString(), BeColor.Black);
                cells.Add(temp);
                temp = new BeTableCell(soilLayer.thickness, BeColor.Black);
                cells.Add(temp);
                temp = new BeTableCell(soilLayer.name, BeColor.Black);
                cells.Add(temp);
                temp = new BeTableCell(soilLayer.weight, BeColor.Black);
                cells.Add(temp);
                temp = new BeTableCell(soilLayer.fa0, BeColor.Black);
                cells.Add(temp);
                temp = new BeTableCell(soilLayer.qik, BeColor.Black);
                cells.Add(temp);
                temp = new BeTableCell(soilLayer.water, BeColor.Black);
                cells.Add(temp);
                temp = new BeTableCell(soilLayer.k2, BeColor.Black);
                cells.Add(temp);
                temp = new BeTableCell(soilLayer.qrMax, BeColor.Black);
                cells.Add(temp);
                n++;
            }

            // The list is assigned only once it is complete, and the table is added after the
            // caption paragraph above it.
            table.Cells = cells;
            m_wordDoc.AddTable(table);
        }
    }
}
