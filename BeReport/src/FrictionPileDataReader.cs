/*
 * Reads a friction pile data file into public string fields for a report to print. Read takes the
 * title from the first line, then four value rows through the inherited ReadLine, assigning fields
 * by position, and finally the soil layers through ReadSoilLayerInfo. Values stay strings and are
 * not parsed here.
 */
using System;
using System.Text;
using System.IO;

namespace BeReport
{
/// <summary>
  /// 摩擦桩计算数据读取类
  /// </summary>
public class FrictionPileDataReader : PileDataReader
{



    /// <summary>
    /// Each field starts with a preset value that Read overwrites.
    /// </summary>
    public String m_N = "2800.00";
    public String m_diameter = "1.30";
    public String m_finalDiameter = "1.33";
    public String m_m0 = "0.7";
    public String m_ht = "1.0";
    public String m_u = "4.08";
    public String m_Ap = "1.39";


    public String m_lDividD = "30.08";
    public String m_lamida = "0.85";
    public String m_gama2 = "16.25";
    public String m_Gb = "26";
    public String m_frictionForce = "2761.9";
    public String m_qr = "1150";
    public String m_qrMax = "1150";
    public String m_qrTemp = "1192.23";

    public String m_ApQr = "1597.68";
    public String m_Ra = "4359.54";
    public String m_R = "3341.82";
    public String m_RRatio = "30.45";
    public String m_L = "40.0";
    public String m_LActual = "39.0";


    ///<summary>
    ///默认为摩擦桩类型
    ///</summary>
    public FrictionPileDataReader(String dataPath)
        : base(dataPath)
    {
        m_pileType = "钻孔灌注桩";
    }

    public override int Read()
    {
        using (StreamReader reader = new StreamReader(m_dataPath, Encoding.Default))
        {
            m_title = reader.ReadLine();
            // Index 0 of this first value row is skipped. A row shorter than expected throws
            // IndexOutOfRangeException.
            String[] vals = ReadLine(reader);
            //解析桩顶作用力
            m_N = vals[1];
            m_diameter = vals[2];
            m_finalDiameter = vals[3];
            m_m0 = vals[4];
            m_ht = vals[5];
            m_u = vals[6];
            m_Ap = vals[7];
            vals = ReadLine(reader);
            m_lDividD = vals[0];
            m_lamida = vals[1];
            m_gama2 = vals[2];
            m_Gb = vals[3];
            m_frictionForce = vals[4];
            m_qr = vals[5];
            m_qrMax = vals[6];
            m_qrTemp = vals[7];
            vals = ReadLine(reader);
            m_ApQr = vals[0];
            m_Ra = vals[1];
            m_R = vals[2];
            m_RRatio = vals[3];
            m_L = vals[4];
            m_LActual = vals[5];
            vals = ReadLine(reader);
            m_nlayerOfPileEnd = vals[0];
            m_zkName = vals[1];

            ReadSoilLayerInfo(reader);

        }
        // Returns 0 whenever it completes; failures surface only as exceptions.
        return 0;
    }


}
}
