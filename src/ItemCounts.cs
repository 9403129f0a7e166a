/*
 * Exposes one static map from string keys to integer counts, visible within the assembly.
 */
using System.Collections.Generic;

class ItemCounts{
    /// <summary>
    /// There is no initializer, so this is null until some code assigns it.
    /// </summary>
    internal static Dictionary<string,int> Counts;
}
