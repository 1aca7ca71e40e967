using System;
using System.Collections.Generic;
using Client.TreeViews;

namespace Client.Utility
{
    public static class Extensions
    {
        /// <summary>
        /// Items of different types are ordered by their type's full name; any exception from
        /// Sort is swallowed and the list may be left partly ordered.
        /// </summary>
        public static void SortEx(this List<BaseItem> lst)
        {
            try
            {
                lst.Sort((left, right) =>
                {
                    int result = string.CompareOrdinal(left.GetType().FullName, right.GetType().FullName);
                    if (left.GetType() == right.GetType())
                    {
                        // Same-type items are ordered by Name with a culture-sensitive compare; a
                        // null Name on the left throws and is swallowed.
                        result = left.Name.CompareTo(right.Name);
                    }
                    return result;
                });
            }
            catch (Exception)
            {
            }
        }
    }

}
