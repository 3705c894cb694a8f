// Stand-in for the program's hidden string table. It decodes nothing: each string
// is given as the number that names it, so Get(963745967) gives "963745967".
// The two strings that the forms hand to a file dialog as its filter are given as their
// number followed by "|*" (one filter, showing every file), since a file dialog refuses
// a filter without its two parts.
public static class StringTable
{
    private static readonly int[] FileFilters = { 963744101, 963747408 };

    public static string Get(int id)
    {
        return System.Array.IndexOf(FileFilters, id) >= 0 ? id + "|*" : id.ToString();
    }
}
