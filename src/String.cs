/*
 * String and byte helpers: null-or-empty checks, XML loading that yields an empty document for
 * empty input or a missing file, hex encoding and decoding, joining, splitting into longs and
 * cutting text between two markers. Several build on each other, such as EmptyOr on IsNullOrEmpty
 * and ToHexString on Jion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;


namespace NG
{
    public static class String
    {
        /// <summary>
        /// 是否为空或者""
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// 如果是空,返回另外一个值
        /// </summary>
        /// <param name="str"></param>
        /// <param name="other"></param>
        /// <returns></returns>
        public static string EmptyOr(this string str, string other)
        {
            // Only null and "" count as empty; a whitespace string is returned unchanged.
            return str.IsNullOrEmpty() ? other : str;
        }

        /// <summary>
        /// 转换为XML
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static XmlDocument ToXml(this string context)
        {
            var xml = new XmlDocument();
            // Without a resolver, external references in the XML are not fetched while loading.
            xml.XmlResolver = null;
            if (!context.IsNullOrEmpty())
                xml.LoadXml(context);
            return xml;
        }

        /// <summary>
        /// 从文件里面加载XML
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static XmlDocument ReadXml(this string path)
        {
            var xml = new XmlDocument();
            xml.XmlResolver = null;
            // A missing file returns an empty document rather than throwing.
            if (File.Exists(path))
            {
                xml.Load(path);
            }
            return xml;
        }

        /// <summary>
        /// 获取hex字符串
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="join"></param>
        /// <returns></returns>
        public static string ToHexString(this byte[] buffer, string join = " ")
        {
            // Each byte becomes two uppercase digits, so {0x0A, 0xFF} gives "0A FF" with the
            // default separator.
            return buffer.Select(x => x.ToString("X2")).Jion(join);
        }

        /// <summary>
        /// 字符转16进制
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] StringToHex(this string str)
        {
            // Lines are trimmed and rejoined with single spaces, so "0A FF", a newline and " 1B"
            // become "0A FF 1B" and parse to {0x0A, 0xFF, 0x1B}; tokens are expected to be hex
            // values up to FF separated by single spaces.
            var texts = str.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).Select(x => x.Trim());
            str = string.Join(" ", texts);
            List<byte> bytes = new List<byte>();
            foreach(var s in str.Trim().Split(' '))
            {
                bytes.Add(Convert.ToByte(s, 16));
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// 字符连接
        /// </summary>
        /// <param name="values"></param>
        /// <param name="spt"></param>
        /// <returns></returns>
        public static string Jion(this IEnumerable<string> values, string spt = ",")
        {
            return string.Join(spt, values);
        }

        /// <summary>
        /// 闭包连接
        /// </summary>
        /// <param name="values"></param>
        /// <param name="spt"></param>
        /// <returns></returns>
        public static string JionClose(this IEnumerable<string> values, string spt = ",")
        {
            // The separator also wraps both ends, so {"1","2"} gives ",1,2," and an empty list
            // gives ",,".
            return spt + string.Join(spt, values) + spt;
        }

        /// <summary>
        /// 换行连接
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static string JionLine(this IEnumerable<string> values)
        {
            return string.Join(Environment.NewLine, values);
        }

        /// <summary>
        /// 分割为Long
        /// </summary>
        /// <param name="idkeys"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static IEnumerable<long> SplitLong(this string idkeys, char separator = ',')
        {
            // Separators are trimmed from both ends first, and input that is empty after trimming
            // returns no numbers.
            var str = idkeys.Trim(separator);
            if (str.IsNullOrEmpty())
            {
                return Array.Empty<long>();
            }
            // Tokens that don't parse are dropped, so ",1,,x,3," yields 1 and 3; the result is
            // lazy and is filtered and parsed again on each enumeration.
            return str.Split(separator).Where(x => long.TryParse(x, out _)).Select(long.Parse);
        }

        /// <summary>
        /// 查找结果
        /// </summary>
        /// <param name="content"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="kernel"></param>
        /// <returns></returns>
        public static string GetFind(this string content,string start,string end,bool kernel=true)
        {
            if (!content.IsNullOrEmpty() && !start.IsNullOrEmpty() && !end.IsNullOrEmpty())
            {
                // Only the first start marker is used and end is searched after it, so with
                // "a[b]c", "[" and "]" begin is 1 and close is 3.
                var begin = content.IndexOf(start);
                if (begin >= 0)
                {
                    var close = content.IndexOf(end, begin + start.Length);
                    if (close >= 0)
                    {
                        var b = begin + start.Length;
                        // With kernel the text between the markers is returned ("b"); otherwise
                        // both markers are included ("[b]"). A missing input or marker gives an
                        // empty string.
                        return kernel ? content.Substring(b, close - b) : content.Substring(begin, close - begin + end.Length);
                    }
                }    
            }
            return "";
        }
    }
}
