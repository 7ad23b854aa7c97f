// Stand-in for SimpleJSON's JSONNode, the base of every parsed JSON value.
using System.Text;

namespace SimpleJSON
{
    /// <summary>
    /// This stub defines no == operator and no numeric accessors such as AsInt. Comparisons
    /// therefore use reference equality here, whereas SimpleJSON's JSONNode overloads == so that
    /// its lazy placeholders equal null.
    /// </summary>
    public abstract class JSONNode
    {
        public virtual JSONNode this[string key]
        {
            get { return null; }
            set { }
        }

        public virtual string Value
        {
            get { return string.Empty; }
        }

        public virtual bool AsBool
        {
            get
            {
                bool result;
                return bool.TryParse(Value, out result) ? result : !string.IsNullOrEmpty(Value);
            }
        }

        public JSONClass AsObject
        {
            get { return this as JSONClass; }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        internal abstract void Write(StringBuilder sb);

        internal static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }

        public static implicit operator JSONNode(string s)
        {
            return new JSONData(s);
        }

        public static implicit operator string(JSONNode node)
        {
            return node == null ? null : node.Value;
        }
    }
}
