// Stand-in for Luban's runtime (Bright.Common): the text of a collection for the generated
// beans' ToString, e.g. "[1,2,3]".
using System.Collections.Generic;
using System.Text;

namespace Bright.Common
{
    public static class StringUtil
    {
        public static string CollectionToString<T>(IEnumerable<T> collection)
        {
            if (collection == null) return "null";
            var sb = new StringBuilder("[");
            bool first = true;
            foreach (T item in collection)
            {
                if (!first) sb.Append(',');
                sb.Append(item == null ? "null" : item.ToString());
                first = false;
            }
            return sb.Append(']').ToString();
        }
    }
}
