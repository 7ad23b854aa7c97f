// Stand-in for SimpleJSON's JSONArray, a JSON list of values.
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
    public class JSONArray : JSONNode
    {
        /// <summary>
        /// SimpleJSON's JSONArray offers indexers, Count and Add; this stub keeps its values in an
        /// internal list only.
        /// </summary>
        internal readonly List<JSONNode> Items = new List<JSONNode>();

        internal override void Write(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < Items.Count; i++)
            {
                if (i > 0)
                    sb.Append(',');
                Items[i].Write(sb);
            }
            sb.Append(']');
        }
    }
}
