// Stand-in for SimpleJSON's JSONClass, a JSON object keeping its keys in order.
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
    public class JSONClass : JSONNode
    {
        private readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

        public override JSONNode this[string key]
        {
            get
            {
                foreach (var item in items)
                {
                    if (item.Key == key)
                        return item.Value;
                }
                // A missing key gives null in this stub, so reading .Value on it throws;
                // SimpleJSON instead returns a JSONLazyCreator that compares equal to null.
                return null;
            }
            set
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].Key == key)
                    {
                        items[i] = new KeyValuePair<string, JSONNode>(key, value);
                        return;
                    }
                }
                items.Add(new KeyValuePair<string, JSONNode>(key, value));
            }
        }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('{');
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0)
                    sb.Append(',');
                WriteString(sb, items[i].Key);
                sb.Append(':');
                if (items[i].Value == null)
                    sb.Append("null");
                else
                    items[i].Value.Write(sb);
            }
            sb.Append('}');
        }
    }
}
