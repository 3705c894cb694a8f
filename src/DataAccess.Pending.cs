using System;

public static partial class DataAccess
{
    public static bool DownloadFile(string name) { throw new NotImplementedException(); }
}
