using System.Collections;
using System.Reflection;

/// <summary>
/// Orders constructors by their number of parameters, then by their parameter types' names.
/// </summary>
internal class ConstructorInfoSorter : IComparer
{
    public int Compare(object x, object y)
    {
        ParameterInfo[] left = ((ConstructorInfo)x).GetParameters();
        ParameterInfo[] right = ((ConstructorInfo)y).GetParameters();
        int result = left.Length.CompareTo(right.Length);
        for (int i = 0; result == 0 && i < left.Length; i++)
        {
            result = string.CompareOrdinal(left[i].ParameterType.FullName ?? left[i].ParameterType.Name, right[i].ParameterType.FullName ?? right[i].ParameterType.Name);
        }
        return result;
    }
}
