// Stand-in for SimpleJSON's JSONData, a string, number, boolean or null value.
using System.Text;

namespace SimpleJSON
{
    public class JSONData : JSONNode
    {
        private readonly string data;
        private readonly bool quoted;

        public JSONData(string data) : this(data, true)
        {
        }

        internal JSONData(string data, bool quoted)
        {
            this.data = data;
            this.quoted = quoted;
        }

        /// <summary>
        /// Null data reads as an empty string in this stub, and Value cannot be set; SimpleJSON's
        /// JSONData returns its stored string as is, has a setter, and has constructors for numbers
        /// and booleans.
        /// </summary>
        public override string Value
        {
            get { return data ?? string.Empty; }
        }

        internal override void Write(StringBuilder sb)
        {
            if (quoted)
                WriteString(sb, Value);
            else
                sb.Append(data ?? "null");
        }
    }
}
