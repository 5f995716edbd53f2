/*
 * Base for readers that load pile calculation inputs from a comma-separated text file. It keeps
 * the data path, public fields preset to default text values, a helper that splits and trims one
 * line, and a loop that reads every remaining line as a soil layer. Subclasses override Read to
 * parse their own header lines and then call ReadSoilLayerInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BeReport
{
    public class PileDataReader
    {
        protected string m_dataPath;

        /// <summary>
        /// These defaults stay in place until a subclass's Read overwrites them; all values are
        /// kept as text.
        /// </summary>
        public string m_title = "某某大桥桩长计算书";
        public string m_analyser = "桥梁大师";
        public string m_checker = "桥梁大师";
        public string m_pileType = "钻孔灌注桩";

        public List<SoilLayer> m_soilLayers;
        public string m_zkName = "ZK140";
        public string m_nlayerOfPileEnd = "2";

        public PileDataReader(string dataPath)
        {
            this.m_dataPath = dataPath;
        }

        /// <summary>
        /// Returns null at end of stream; otherwise returns each comma-separated field trimmed, so
        /// " 1.2 , clay" gives ["1.2", "clay"].
        /// </summary>
        protected string[] ReadLine(StreamReader sr)
        {
            char c = ',';
            string s = sr.ReadLine();
            if (s == null)
            {
                return null;
            }
            string[] items = s.Split(c);
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = items[i].Trim();
            }
            return items;
        }

        /// <summary>
        /// Consumes the stream to its end. Each line needs at least ten fields in this fixed order,
        /// extra fields are ignored, and a blank or shorter line throws IndexOutOfRangeException.
        /// </summary>
        protected void ReadSoilLayerInfo(StreamReader sr)
        {
            this.m_soilLayers = new List<SoilLayer>();
            string[] items;
            while ((items = ReadLine(sr)) != null)
            {
                SoilLayer soil = new SoilLayer();
                soil.thickness = items[0];
                soil.name = items[1];
                soil.weight = items[2];
                soil.fa0 = items[3];
                soil.qik = items[4];
                soil.water = items[5];
                soil.k2 = items[6];
                soil.qrk = items[7];
                soil.frk = items[8];
                soil.qrMax = items[9];
                this.m_soilLayers.Add(soil);
            }
        }

        /// <summary>
        /// The base reads nothing and returns 0.
        /// </summary>
        public virtual int Read()
        {
            return 0;
        }
    }
}
