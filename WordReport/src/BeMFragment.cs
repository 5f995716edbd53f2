/*
 * Groups several math arguments into one sequence, so mixed text and structures can be passed
 * wherever a single IMathArgument is expected.
 */
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;

namespace WordReport
{
    /// <summary>
    /// 片段，表示由若干基本类型组成的字符串
    /// </summary>
    public class BeMFragment : IMathArgument
    {
        List<IMathArgument> m_args = new List<IMathArgument>();
        public BeMFragment()
        {
        }

        public void AddArgument(IMathArgument arg)
        {
            m_args.Add(arg);
        }
        #region IMathArgument 成员

        public OpenXmlElement [] Create()
        {
            List<OpenXmlElement> elements = new List<OpenXmlElement>();
            // Each child's elements are added in the order AddArgument was called. With no
            // children, an empty array is returned.
            foreach (var item in m_args)
            {
                elements.AddRange(item.Create());
            }
            return elements.ToArray();
        }

        #endregion
    }
}
