/*
 * Reads and writes child-element text and attributes on XmlNode trees with typed defaults, storing
 * string fields inside CDATA sections by default. Writes go through AppendField, which creates the
 * element from the node's OwnerDocument, and setFieldValue, which updates the first matching child
 * or falls back to AppendField. Text placed in CDATA is escaped by EncodeCData so a literal "]]>"
 * cannot end the section, and the string reader reverses that with DecodeCData.
 */
using System;
using System.Xml;

namespace DORNEVAN.Utility
{
    /// <summary>
    /// XML数据工具类
    /// </summary>
    public class XMLUtility
    {
        #region 文本处理
        /// <summary>
        /// 对{传入的文字中的CDATA边界字符}进行转义
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static string EncodeCData(string txt)
        {
            // Example: "a]]>b" becomes "a]]&gt;b". The XML parser does not decode entities inside
            // CDATA, so DecodeCData has to undo this on read.
            return txt.Replace("]]>", "]]&gt;");
        }
        /// <summary>
        /// 对传入的文字中的CDATA边界字符进行反转义
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static string DecodeCData(string txt)
        {
            return txt.Replace("]]&gt;", "]]>");
        }
        #endregion

        #region 根据节点取得值
        public static string getFieldValue(XmlNode node, string name, string def)
        {
            // node[name] is the first child element with that name; a null node or missing child
            // returns def. Only the string overload runs DecodeCData, while the numeric and date
            // overloads parse InnerText directly.
            return node == null || node[name] == null ? def : XMLUtility.DecodeCData(node[name].InnerText);
        }
        public static int getFieldValue(XmlNode node, string name, int def)
        {
            return node == null || node[name] == null ? def : SystemUtility.StrToInt(node[name].InnerText, def);
        }
        public static double getFieldValue(XmlNode node, string name, double def)
        {
            return node == null || node[name] == null ? def : SystemUtility.StrToDouble(node[name].InnerText, def);
        }
        public static DateTime getFieldValue(XmlNode node, string name, DateTime def)
        {
            return node == null || node[name] == null ? def : SystemUtility.StrToDateTime(node[name].InnerText, def);
        }
        #endregion

        #region 根据节点赋值
        // 赋值
        public static void AppendField(XmlNode father, string name, string v, bool bCDATA)
        {
            XmlNode sonNode = father.OwnerDocument.CreateElement(name);
            // In CDATA mode the content is written as markup through InnerXml; otherwise InnerText
            // lets the DOM escape characters such as '<'.
            if (bCDATA)
                sonNode.InnerXml = "<![CDATA[" + XMLUtility.EncodeCData(v) + "]]>";
            else
                sonNode.InnerText = v;
            father.AppendChild(sonNode);
        }
        public static void AppendField(XmlNode father, string name, string v)//在XML中，有时需要加CDATA,有时不需要,默认加CDATA
        {
            AppendField(father, name, v, true);
        }
        public static void AppendField(XmlNode father, string name, int v)
        {
            AppendField(father, name, v.ToString(), false);
        }

        // 修改（如果没有则添加）
        public static void setFieldValue(XmlNode father, string name, string v, bool bCDATA)//在XML中，有时需要加CDATA,有时不需要
        {
            // Only the first child named name is touched: an existing element has its content
            // replaced in the chosen mode, a missing one is appended.
            if (father[name] == null)
                AppendField(father, name, v, bCDATA);
            else if (!bCDATA)
                father[name].InnerText = v;
            else
                father[name].InnerXml = "<![CDATA[" + XMLUtility.EncodeCData(v) + "]]>";
        }
        public static void setFieldValue(XmlNode father, string name, string v)//在XML中，有时需要加CDATA,有时不需要,默认加CDATA
        {
            setFieldValue(father, name, v, true);
        }
        public static void setFieldValue(XmlNode father, string name, int v)
        {
            setFieldValue(father, name, v.ToString(), false);
        }
        /// <summary>
        /// double and DateTime are written with ToString under the current culture.
        /// </summary>
        public static void setFieldValue(XmlNode father, string name, double v)
        {
            setFieldValue(father, name, v.ToString(), false);
        }
        public static void setFieldValue(XmlNode father, string name, DateTime v)
        {
            setFieldValue(father, name, v.ToString(), false);
        }
        #endregion

        #region 属性
        public static string getAttribute(XmlNode xn, string name)
        {
            // A missing attribute yields an empty string, which the int overload then hands to
            // StrToInt along with def.
            return xn.Attributes[name] == null ? string.Empty : xn.Attributes[name].InnerText;
        }
        public static int getAttribute(XmlNode xn, string name, int def)
        {
            return SystemUtility.StrToInt(XMLUtility.getAttribute(xn, name), def);
        }
        public static void setAttribute(XmlNode xn, string name, string v)
        {
            if (xn.Attributes[name] != null)
            {
                xn.Attributes[name].InnerText = v;
            }
            else
            {
                // A missing attribute is created through the owning document and appended; an
                // existing one is overwritten in place.
                XmlAttribute xa = xn.OwnerDocument.CreateAttribute(name);
                xa.InnerText = v;
                xn.Attributes.Append(xa);
            }
        }
        #endregion
    }
}
