// Stand-in for SimpleJSON's JSON.Parse, a parser of JSON text into JSONNode values.
using System;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            int pos = 0;
            var node = ParseValue(text, ref pos);
            SkipSpace(text, ref pos);
            // This stub throws on text after the first value, and ParseValue throws on a bare word
            // that is neither true, false, null nor a number; SimpleJSON's own parser throws on
            // neither and keeps such a word as a string.
            if (pos != text.Length)
                throw new Exception("JSON Parse: unexpected text at " + pos);
            return node;
        }

        private static void SkipSpace(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
                pos++;
        }

        private static char Next(string s, ref int pos)
        {
            SkipSpace(s, ref pos);
            if (pos >= s.Length)
                throw new Exception("JSON Parse: unexpected end");
            return s[pos];
        }

        private static void Expect(string s, ref int pos, char c)
        {
            if (Next(s, ref pos) != c)
                throw new Exception("JSON Parse: expected '" + c + "' at " + pos);
            pos++;
        }

        private static JSONNode ParseValue(string s, ref int pos)
        {
            char c = Next(s, ref pos);
            if (c == '{')
            {
                pos++;
                var obj = new JSONClass();
                if (Next(s, ref pos) == '}')
                {
                    pos++;
                    return obj;
                }
                while (true)
                {
                    if (Next(s, ref pos) != '"')
                        throw new Exception("JSON Parse: expected a key at " + pos);
                    string key = ParseString(s, ref pos);
                    Expect(s, ref pos, ':');
                    obj[key] = ParseValue(s, ref pos);
                    if (Next(s, ref pos) == ',')
                    {
                        pos++;
                        continue;
                    }
                    Expect(s, ref pos, '}');
                    return obj;
                }
            }
            if (c == '[')
            {
                pos++;
                var array = new JSONArray();
                if (Next(s, ref pos) == ']')
                {
                    pos++;
                    return array;
                }
                while (true)
                {
                    array.Items.Add(ParseValue(s, ref pos));
                    if (Next(s, ref pos) == ',')
                    {
                        pos++;
                        continue;
                    }
                    Expect(s, ref pos, ']');
                    return array;
                }
            }
            if (c == '"')
                return new JSONData(ParseString(s, ref pos));
            int start = pos;
            while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '-' || s[pos] == '+' || s[pos] == '.'))
                pos++;
            string literal = s.Substring(start, pos - start);
            double number;
            if (literal != "true" && literal != "false" && literal != "null"
                && !double.TryParse(literal, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                throw new Exception("JSON Parse: bad value at " + start);
            return new JSONData(literal == "null" ? null : literal, false);
        }

        private static string ParseString(string s, ref int pos)
        {
            var sb = new StringBuilder();
            pos++;
            while (true)
            {
                if (pos >= s.Length)
                    throw new Exception("JSON Parse: unterminated string");
                char c = s[pos++];
                if (c == '"')
                    return sb.ToString();
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (pos >= s.Length)
                    throw new Exception("JSON Parse: unterminated string");
                char e = s[pos++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber));
                        pos += 4;
                        break;
                    default: sb.Append(e); break;
                }
            }
        }
    }
}
