/*
 * Static helpers that turn report settings into the values Open XML needs. One turns a BeColor
 * into an RGB hex string for a run's colour. One turns a section's page size minus its margins
 * into the usable content area, in twentieths of a point. Others turn twentieths into EMUs and
 * turn percentages into absolute sizes, rounded up. The content width from GetContentSizePage can
 * serve as the total that a percentage is taken of.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace WordReport
{
    public class BeConverter
    {
        /// <summary>
        /// 把色彩枚举值，转换为字符串
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static string ColorToString(BeColor color)
        {
            string hexValue = "";
            // Each named colour maps to a fixed six-digit hex string with no leading '#', which is
            // the form that a colour val attribute takes; Automatic maps to the attribute's auto.
            switch (color)
            {
                case BeColor.Automatic:
                    hexValue = "auto";
                    break;
                case BeColor.DarkRed:
                    hexValue = "C00000";
                    break;
                case BeColor.Red:
                    hexValue = "FF0000";
                    break;
                case BeColor.Orange:
                    hexValue = "FFC000";
                    break;
                case BeColor.Yellow:
                    hexValue = "FFFF00";
                    break;
                case BeColor.LightGreen:
                    hexValue = "92D050";
                    break;
                case BeColor.Green:
                    hexValue = "00B050";
                    break;
                case BeColor.LightBlue:
                    hexValue = "00B0F0";
                    break;
                case BeColor.Blue:
                    hexValue = "0070C0";
                    break;
                case BeColor.DarkBlue:
                    hexValue = "002060";
                    break;
                case BeColor.Purple:
                    hexValue = "7030A0";
                    break;
                case BeColor.Black:
                    hexValue = "000000";
                    break;
                default:
                    break;
            }
            return hexValue;
        }
        /// <summary>
        /// 计算页面去除页边距后的内容宽度和高度
        /// </summary>
        /// <param name="body"></param>
        /// <param name="width">内容宽度</param>
        /// <param name="height">内容高度</param>
        public static void GetContentSizePage(Body body, ref uint width, ref uint height)
        {
            // These are fallback sizes. Callers receive them unchanged when the body has no
            // section properties.
            width = 8307u;
            height = 12519u;

            // Only the SectionProperties that sits directly under the body is read, so the size
            // reflects the document's final section.
            SectionProperties sectionProperties = body.GetFirstChild<SectionProperties>();
            if (sectionProperties == null)
                return;
            PageSize pageSize = sectionProperties.GetFirstChild<PageSize>();
            PageMargin pageMargin = sectionProperties.GetFirstChild<PageMargin>();
            width = (uint)pageSize.Width - (uint)pageMargin.Left - (uint)pageMargin.Right;
            // Unlike the width, the height also subtracts the header and footer distances. Top and
            // Bottom are signed in Open XML, so the sum is formed as int and is cast back to uint
            // at the end.
            height = (uint)((int)(uint)pageSize.Height - (int)pageMargin.Top - (int)pageMargin.Bottom - (int)(uint)pageMargin.Header - (int)(uint)pageMargin.Footer);
        }

        /// <summary>
        /// 把Twentieth（Word用的内部单位）转换为EMU（Open XML 用的单位）
        /// </summary>
        /// <param name="tweniethValue"></param>
        /// <returns></returns>
        public static uint TwentiethToEMU(uint tweniethValue)
        {
            // One twentieth of a point equals 635 EMU, since there are 914400 EMU and 1440
            // twentieths per inch. For example, 1440 becomes 914400.
            return tweniethValue * 635;
        }

        /// <summary>
        /// 把总长度和比例转换为实际大小(向上取整)
        /// </summary>
        /// <param name="percentValue"></param>
        /// <param name="totalValue"></param>
        /// <returns></returns>
        public static uint PercentToActualValue(double percentValue, uint totalValue)
        {
            // Example: 50 percent of 8307 is 4153.5, which Math.Ceiling rounds up to 4154.
            percentValue *= totalValue;
            double result = percentValue / 100;
            result = Math.Ceiling(result);
            return (uint)result;
        }
        /// <summary>
        /// 把总长度和比例转换为实际大小(向上取整),并根据比例关系，计算出另一边
        /// </summary>
        /// <param name="percentX"></param>
        /// <param name="totalX"></param>
        /// <param name="factor"></param>
        /// <param name="actualX"></param>
        /// <param name="actualY"></param>
        public static void PercentToActualValue(double percentX, uint totalX, double factor, ref uint actualX, ref uint actualY)
        {
            percentX *= totalX;
            double resultX = percentX / 100;
            // factor is the ratio of X to Y, so Y is derived from the unrounded X. For example, 50
            // percent of 8000 with factor 2 gives X 4000 and Y 2000. Each value is then rounded up
            // on its own.
            double resultY = resultX / factor;

            resultX = Math.Ceiling(resultX);
            resultY = Math.Ceiling(resultY);

            actualX = (uint)resultX;
            actualY = (uint)resultY;
        }

        /// <summary>
        /// 把比例转换为50分制值，向上取整
        /// </summary>
        /// <param name="percentValue"></param>
        /// <returns></returns>
        public static uint PercentToFiftieths(double percentValue)
        {
            // Example: 0.5 becomes 25, and 0.333 becomes 16.65, which is rounded up to 17.
            double result = percentValue * 50;
            result = Math.Ceiling(result);
            return (uint)result;
        }
    }
}
