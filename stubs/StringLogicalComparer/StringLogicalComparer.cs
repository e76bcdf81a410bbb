// STAND-IN for StringLogicalComparer, the missing half of the third-party sample in
// 006_POS2NetPlugin/src/ns: compares strings in natural order, runs of digits by their number
// ("a2" before "a10"), the rest by text, ignoring case. Compiled into the plug-in.
using System;

namespace ns
{
    public static class StringLogicalComparer
    {
        public static int Compare(string x, string y)
        {
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int startX = i, startY = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string numberX = x.Substring(startX, i - startX).TrimStart('0');
                    string numberY = y.Substring(startY, j - startY).TrimStart('0');
                    int result = numberX.Length != numberY.Length ? numberX.Length.CompareTo(numberY.Length) : string.CompareOrdinal(numberX, numberY);
                    if (result != 0) return result;
                }
                else
                {
                    int result = char.ToLowerInvariant(x[i]).CompareTo(char.ToLowerInvariant(y[j]));
                    if (result != 0) return result;
                    i++;
                    j++;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
