using System;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Net;

// The helpers the database and update jobs use: hex numbers, zipped files, saved packages,
// and files from the update server.
public static partial class DataAccess
{
    public static long ParseHex(string text)
    {
        return string.IsNullOrEmpty(text) ? 0L : Convert.ToInt64(text, 16);
    }

    // FileBuffer holds a zip: it becomes the zip's first entry, whose name is returned.
    public static string ExtractFirstEntry()
    {
        using (ZipArchive zip = new ZipArchive(new MemoryStream(FileBuffer, 0, (int)FileLength)))
        {
            ZipArchiveEntry entry = zip.Entries[0];
            using (Stream stream = entry.Open())
            using (MemoryStream content = new MemoryStream())
            {
                stream.CopyTo(content);
                FileBuffer = content.ToArray();
            }
            FileLength = FileBuffer.Length;
            return entry.Name;
        }
    }

    // FileBuffer becomes a zip holding it under that name.
    public static void PackBufferIntoZip(string name)
    {
        using (MemoryStream packed = new MemoryStream())
        {
            using (ZipArchive zip = new ZipArchive(packed, ZipArchiveMode.Create, true))
            using (Stream stream = zip.CreateEntry(name).Open())
            {
                stream.Write(FileBuffer, 0, (int)FileLength);
            }
            FileBuffer = packed.ToArray();
        }
        FileLength = FileBuffer.Length;
    }

    // A package is a DIRECTORY row of that name whose sequence is the id of its saved version.
    private const string PackageQuery = " FROM DIRECTORY INNER JOIN VERSIONS ON VERSIONS.id = DIRECTORY.sequence WHERE DIRECTORY.pgm_name = @pgm_name";

    private static object QueryPackage(string select, string name)
    {
        using (SqlConnection dbconn = new SqlConnection(ConnectionString))
        {
            dbconn.Open();
            SqlCommand cmd = new SqlCommand(select + PackageQuery, dbconn);
            AddText(cmd, "@pgm_name", name);
            return cmd.ExecuteScalar();
        }
    }

    public static bool HasRecord(string name)
    {
        return Convert.ToInt32(QueryPackage("SELECT COUNT(*)", name)) > 0;
    }

    public static bool DownloadPackage(string name)
    {
        byte[] package = QueryPackage("SELECT VERSIONS.pgm_length", name) as byte[];
        if (package == null)
        {
            return false;
        }
        FileBuffer = package;
        FileLength = package.Length;
        if (FileLength > 1 && FileBuffer[0] == 80 && FileBuffer[1] == 0x4b)
        {
            ExtractFirstEntry();
        }
        return true;
    }

    // The named file from the update server's files folder, into FileBuffer.
    public static bool DownloadFile(string name)
    {
        try
        {
            FileBuffer = new WebClient().DownloadData("http://downloads.example/files" + name.Replace('\\', '/'));
            FileLength = FileBuffer.Length;
            return true;
        }
        catch (WebException)
        {
            return false;
        }
    }
}
