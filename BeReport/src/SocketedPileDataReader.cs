/*
 * Overrides Read to fill its fields from a title line, four comma-separated header lines and
 * trailing soil-layer lines, keeping every value as text. The layout follows
 * SinkingPileDataReader, except that the second line feeds m_c1 and m_c2, the third line has four
 * fields and the fourth has six. Those extra fields feed m_middleForce, m_Rs and m_LActual.
 */
using System.Text;
using System.IO;

namespace BeReport
{
    public class SocketedPileDataReader : PileDataReader
    {
        public string m_N = "2800.00";
        public string m_diameter = "1.30";
        public string m_c1 = "0.85";
        public string m_c2 = "0.6";
        public string m_ht = "1.0";
        public string m_u = "4.08";
        public string m_Ap = "1.39";

        public string m_Gb = "26";
        public string m_middleForce = "2761.9";
        public string m_frictionForce = "1150";
        public string m_Rs = "1150";

        public string m_Fa = "1597.68";
        public string m_Ra = "4359.54";
        public string m_R = "3341.82";
        public string m_RRatio = "30.45";
        public string m_L = "40.0";
        public string m_LActual = "39.0";

        public SocketedPileDataReader(string dataPath)
            : base(dataPath)
        {
            // Replaces the base class's default pile-type text.
            this.m_pileType = "嵌岩桩";
        }

        public override int Read()
        {
            using (StreamReader sr = new StreamReader(this.m_dataPath, Encoding.Default))
            {
                this.m_title = sr.ReadLine();
                // Field 0 is skipped, so this line needs at least eight fields.
                string[] items = ReadLine(sr);
                this.m_N = items[1];
                this.m_diameter = items[2];
                this.m_c1 = items[3];
                this.m_c2 = items[4];
                this.m_ht = items[5];
                this.m_u = items[6];
                this.m_Ap = items[7];

                // Needs at least four fields, in the order Gb, middle force, friction force, Rs.
                items = ReadLine(sr);
                this.m_Gb = items[0];
                this.m_middleForce = items[1];
                this.m_frictionForce = items[2];
                this.m_Rs = items[3];

                // Needs at least six fields; m_LActual comes from the sixth.
                items = ReadLine(sr);
                this.m_Fa = items[0];
                this.m_Ra = items[1];
                this.m_R = items[2];
                this.m_RRatio = items[3];
                this.m_L = items[4];
                this.m_LActual = items[5];

                // Reads the first two fields. ReadSoilLayerInfo then consumes every remaining
                // line, so this header must be the fourth line after the title.
                items = ReadLine(sr);
                this.m_nlayerOfPileEnd = items[0];
                this.m_zkName = items[1];
                this.ReadSoilLayerInfo(sr);
            }
            // Returns 0 whenever it completes; short or missing lines throw instead.
            return 0;
        }
    }
}
