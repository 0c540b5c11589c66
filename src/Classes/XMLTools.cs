/*
 * Pretty-prints an XML string with tab indentation and CRLF line breaks. It also marks up RTF text
 * by inserting bold and colour-table codes around angle brackets and a few marker characters.
 */
using System.Text;
using System.Xml;

namespace AIM_Controller.Classes
{
    public class XMLTools
    {
        /// <summary>
        /// Formats the <paramref name="xml"/> string to be human readable like the Visual Studio XML formatting.
        /// </summary>
        /// <param name="xml">The XML to format</param>
        public static string FormatXML(string xml)
        {
            StringBuilder sb = new StringBuilder();
            XmlDocument doc = new XmlDocument();
            // A null resolver stops loading from fetching external resources such as an external
            // DTD.
            doc.XmlResolver = null;

            doc.LoadXml(xml);

            // NewLineHandling.Replace also turns line breaks inside text content into the CRLF set
            // here.
            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Indent = true,
                IndentChars = "\t",
                NewLineChars = "\r\n",
                NewLineHandling = NewLineHandling.Replace
            };

            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                doc.Save(writer);
            }

            return sb.ToString();
        }


        /// <summary>
        /// Formats the <paramref name="strRTF"/> string to be colored and bolded.
        /// </summary>
        /// <param name="strRTF">The RTF to format</param>
        public static string FormatRTF(string strRTF)
        {
            // Some local variables to remember the formatting state of the string
            bool SLASH = false, FONT = false, BOLD = false;
            // \b starts bold, \cf0 returns to the default colour, and \cf1 and \cf2 select the
            // first and second colour-table entries, so the colours shown depend on the table
            // already in the input.
            const string HEADER_RTF = @"\b";
            const string END_RTF = @"\cf0 ";
            const string RED_RTF = @"\cf1";
            const string BLUE_RTF = @"\cf2";
            const string BOLD_RTF = @"\b";
            const string FONT_RTF = @"\cf1";
            const string MARK_RTF = @"\cf2";

            // Add some open space information to the string to tell the control what font to use
            int viewKind = strRTF.IndexOf(@"\viewkind");
            // When \viewkind is present, the text from it up to the next backslash is replaced by
            // \b. Otherwise \viewkind4 and \b go before the next opening brace after \fcharset, or
            // one character before the next closing brace when no opening brace follows.
            if (viewKind != -1)
            {
                int viewKindEnd = strRTF.IndexOf('\\', viewKind + 1);
                strRTF = strRTF.Remove(viewKind, viewKindEnd - viewKind);
                strRTF = strRTF.Insert(viewKind, HEADER_RTF);
            }
            else
            {
                int charset = strRTF.IndexOf(@"\fcharset");
                int insertAt = strRTF.IndexOf('{', charset);
                if (insertAt == -1)
                    insertAt = strRTF.IndexOf('}', charset) - 1;
                strRTF = strRTF.Insert(insertAt, @"\viewkind4" + HEADER_RTF);
            }

            strRTF += END_RTF;

            int i = 0;
            while (i < strRTF.Length)
            {
                switch (strRTF[i])
                {
                    case '<':
                        // <! and <? get the second colour and other tags the first, with \b before
                        // the < and the colour code after it.
                        if (strRTF[i + 1] == '!' || strRTF[i + 1] == '?')
                            strRTF = strRTF.Insert(i + 1, BLUE_RTF);
                        else
                            strRTF = strRTF.Insert(i + 1, RED_RTF);
                        strRTF = strRTF.Insert(i, BOLD_RTF);
                        // Each case moves i past everything it inserted and past the marker
                        // itself, counting the final ++i; otherwise the shifted marker would be
                        // met again and wrapped endlessly. Here \b and the colour code add six
                        // characters, so i lands just after the colour code.
                        i += 6;
                        break;
                    case '>':
                        strRTF = strRTF.Insert(i + 1, END_RTF);
                        // For a comment end such as -->, \b goes before the two dashes instead of
                        // before the >.
                        if (strRTF[i - 1] == '-')
                        {
                            strRTF = strRTF.Insert(i - 2, BOLD_RTF);
                            i += 7;
                        }
                        else
                        {
                            strRTF = strRTF.Insert(i, BOLD_RTF);
                            i += 6;
                        }
                        break;
                    case '$':
                        // $, @ and # each alternate between an opening code inserted before the
                        // marker and \cf0 inserted after it, tracked by SLASH, FONT and BOLD; the
                        // markers themselves stay in the text.
                        if (!SLASH)
                            strRTF = strRTF.Insert(i, BOLD_RTF);
                        else
                            strRTF = strRTF.Insert(i + 1, END_RTF);
                        SLASH = !SLASH;
                        i += SLASH ? 2 : 5;
                        break;
                    case '@':
                        if (!FONT)
                            strRTF = strRTF.Insert(i, FONT_RTF);
                        else
                            strRTF = strRTF.Insert(i + 1, END_RTF);
                        FONT = !FONT;
                        i += FONT ? 4 : 5;
                        break;
                    case '#':
                        if (!BOLD)
                            strRTF = strRTF.Insert(i, MARK_RTF);
                        else
                            strRTF = strRTF.Insert(i + 1, END_RTF);
                        BOLD = !BOLD;
                        i += BOLD ? 4 : 5;
                        break;
                    case '~':
                        // ~ opens the second colour with no matching close, so that colour lasts
                        // until the next \cf0.
                        strRTF = strRTF.Insert(i, BLUE_RTF);
                        i += 4;
                        break;
                    case '|':
                        strRTF = strRTF.Insert(i + 1, END_RTF);
                        // | gets \b before it and \cf0 after it.
                        strRTF = strRTF.Insert(i, BOLD_RTF);
                        i += 6;
                        break;
                }

                ++i;
            }
            return strRTF;
        }
    }
}
