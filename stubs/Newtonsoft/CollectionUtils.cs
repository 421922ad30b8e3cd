// Stand-in for the collection helpers of the engine port of Json.NET (Newtonsoft.Json.Utilities): the IndexOf
// extension that BrainScript calls on an array.
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
    public static class CollectionUtils
    {
        public static int IndexOf<T>(this IEnumerable<T> collection, T value)
        {
            int index = 0;
            foreach (T item in collection)
            {
                if (EqualityComparer<T>.Default.Equals(item, value))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }
    }
}
