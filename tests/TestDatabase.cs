using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

// The SQL Server stand-in on a database file of its own, beside the test unit's folder.
public static class TestDatabase
{
    public static readonly string ConnectionString;

    static TestDatabase()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string server = Path.Combine(TestUnit.Root, "stubs/SqlServer/bin/Debug/net48/SqlServer.exe");
        string arguments = server + " " + port + " " + TestUnit.Folder + ".db " + Path.Combine(TestUnit.Root, "src/Schema.sql");
        File.Delete(TestUnit.Folder + ".db");
        Process.Start(new ProcessStartInfo("mono", arguments) { UseShellExecute = false });
        ConnectionString = "Data Source=127.0.0.1," + port + ";User ID=sa;Password=unit;Encrypt=false";
        for (int i = 0; i < 50; i++)
        {
            try
            {
                Scalar("SELECT COUNT(*) FROM VERSIONS");
                break;
            }
            catch (SqlException)
            {
                Thread.Sleep(100);
            }
        }
    }

    public static void Clear()
    {
        DataAccess.ConnectionString = ConnectionString;
        Scalar("DELETE FROM DIRECTORY");
        Scalar("DELETE FROM VERSIONS");
    }

    public static object Scalar(string sql, params object[] namesAndValues)
    {
        using (SqlConnection connection = new SqlConnection(ConnectionString))
        {
            connection.Open();
            SqlCommand command = new SqlCommand(sql, connection);
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                command.Parameters.AddWithValue((string)namesAndValues[i], namesAndValues[i + 1]);
            }
            return command.ExecuteScalar();
        }
    }

    public static string SaveVersion(byte[] file)
    {
        return Scalar("INSERT INTO VERSIONS (pgm_length, pgm) VALUES (@file, @file) SELECT SCOPE_IDENTITY()", "@file", file).ToString();
    }

    public static byte[] Zip(string name, string text)
    {
        DataAccess.FileBuffer = Encoding.ASCII.GetBytes(text);
        DataAccess.FileLength = text.Length;
        DataAccess.PackBufferIntoZip(name);
        return DataAccess.FileBuffer;
    }

    public static string Unzip(byte[] zip)
    {
        using (ZipArchive archive = new ZipArchive(new MemoryStream(zip)))
        using (StreamReader reader = new StreamReader(archive.Entries[0].Open()))
        {
            return archive.Entries[0].Name + ":" + reader.ReadToEnd();
        }
    }
}
