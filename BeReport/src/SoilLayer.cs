/*
 * Holds one soil layer's properties as strings; the pile report copies several of them into its
 * soil table.
 */
namespace BeReport
{
    public struct  SoilLayer
    {
       public string thickness;                 //厚度
       public string qik;
       public string fa0;
       public string name;              //名称
       public string weight;
       public string frk;
       public string k2;
       public string water;//透水性
       public string qrk;
       public string qrMax;
    }
}
