// Stand-in for the program's hidden string table. It decodes nothing: each string
// is shown as the number that names it, so Get(963745967) gives "963745967".
public static class StringTable
{
    public static string Get(int id)
    {
        return id.ToString();
    }
}
