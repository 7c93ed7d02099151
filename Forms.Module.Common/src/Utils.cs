using System.Globalization;
using System.Text;
using System.Xml;

namespace Forms.Module.Common
{
    /// <summary>
    /// Text helpers shared by the entities and the editors: designer names made into identifiers,
    /// strings read from Module.xml, and client text made safe to write back as XML.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Turns a designer name into an identifier usable as a script member, a script function
        /// name and an XML element name. Accents are dropped from their letters, any other
        /// character outside A-Z, a-z, 0-9 and _ becomes _, and a leading digit gets a _ before it:
        /// "Date d'antécédent" gives "Date_d_antecedent". The result depends on the name alone,
        /// since generated code matches on it.
        /// </summary>
        public static string FilterName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;

            StringBuilder builder = new StringBuilder(name.Length + 1);

            // The decomposed form splits é into e and a combining accent, which is then skipped.
            foreach (char c in name.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                    continue;

                bool kept = (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_';
                builder.Append(kept ? c : '_');
            }

            if (builder.Length > 0 && builder[0] >= '0' && builder[0] <= '9')
                builder.Insert(0, '_');

            return builder.ToString();
        }

        /// <summary>
        /// Undoes the second layer of escaping of strings read from Module.xml: characters that
        /// XML cannot hold, even as entities, are written there as _xHHHH_ (the XmlConvert
        /// convention), and InnerText has already decoded the ordinary entities.
        /// </summary>
        public static string DecodeXmlString(string s)
        {
            return XmlConvert.DecodeName(s);
        }

        /// <summary>
        /// Drops the characters that cannot be written to XML (control characters, lone
        /// surrogates), so client text can later be saved through Convention. Never returns null:
        /// null gives the empty string, as does text made only of such characters.
        /// </summary>
        public static string SanitizeString(string s)
        {
            if (s == null)
                return string.Empty;

            StringBuilder builder = new StringBuilder(s.Length);

            for (int i = 0; i < s.Length; i++)
            {
                if (XmlConvert.IsXmlChar(s[i]))
                {
                    builder.Append(s[i]);
                }
                else if (i + 1 < s.Length && XmlConvert.IsXmlSurrogatePair(s[i + 1], s[i]))
                {
                    // A valid high/low pair is kept whole.
                    builder.Append(s[i]).Append(s[i + 1]);
                    i++;
                }
            }

            return builder.ToString();
        }
    }
}
