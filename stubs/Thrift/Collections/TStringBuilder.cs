// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
using System.Collections;
using System.Text;

namespace Thrift.Collections
{
    public class TStringBuilder
    {
        private readonly StringBuilder sb;

        public TStringBuilder(string value)
        {
            sb = new StringBuilder(value);
        }

        public TStringBuilder Append(object value)
        {
            if (value is IEnumerable && !(value is string))
            {
                sb.Append("{");
                bool first = true;
                foreach (object item in (IEnumerable)value)
                {
                    if (!first)
                    {
                        sb.Append(", ");
                    }
                    first = false;
                    Append(item);
                }
                sb.Append("}");
            }
            else
            {
                sb.Append(value == null ? "<null>" : value.ToString());
            }
            return this;
        }

        public override string ToString()
        {
            return sb.ToString();
        }
    }
}
