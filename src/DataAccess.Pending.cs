using System;

public static partial class DataAccess
{
    public static string ExtractFirstEntry() { throw new NotImplementedException(); }
    public static void PackBufferIntoZip(string name) { throw new NotImplementedException(); }
    public static long ParseHex(string text) { throw new NotImplementedException(); }
    public static bool HasRecord(string name) { throw new NotImplementedException(); }
    public static bool DownloadPackage(string name) { throw new NotImplementedException(); }
    public static bool DownloadFile(string name) { throw new NotImplementedException(); }
}
