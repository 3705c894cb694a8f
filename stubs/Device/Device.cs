// Stand-in for the remote unit: speaks the unit's serial protocol on standard input and
// output and keeps the unit's files in the folder named by its argument. socat joins it to
// a pseudo-terminal: socat pty,raw,echo=0,link=PATH EXEC:"mono Device.exe FOLDER"
using System;
using System.IO;
using System.Linq;
using System.Text;

public static class Device
{
    private static Stream input;
    private static Stream output;
    private static string folder;

    public static int Main(string[] args)
    {
        folder = Path.GetFullPath(args[0]);
        input = Console.OpenStandardInput();
        output = Console.OpenStandardOutput();
        string command;
        while ((command = ReadText(9)) != null)
        {
            switch (command)
            {
                case "0a0e06c00":
                    Answer(".");
                    break;
                case "0a0e06c10":
                    Answer(".");
                    foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                    {
                        string name = file.Substring(folder.Length + 1);
                        if (!Path.GetFileName(name).StartsWith("."))
                        {
                            Answer(name + "\n");
                        }
                    }
                    Answer("#");
                    break;
                case "0a0e06c20":
                    Answer(".");
                    Delete(ReadName());
                    break;
                case "0a0e06c30":
                    Answer(".");
                    Send(ReadName());
                    break;
                case "0a0e06c40":
                    Answer(".");
                    Receive(ReadName());
                    break;
                case "0a0e06c50":
                    Answer(".");
                    File.WriteAllText(Path.Combine(folder, ".clock"), ReadText(14));
                    Answer("#");
                    break;
                default:
                    Answer("?");
                    break;
            }
        }
        return 0;
    }

    private static string ReadText(int length)
    {
        StringBuilder text = new StringBuilder();
        while (text.Length < length)
        {
            int value = input.ReadByte();
            if (value < 0)
            {
                return null;
            }
            text.Append((char)value);
        }
        return text.ToString();
    }

    // A file name comes ended by ".XML"; null when it names a place outside the folder.
    private static string ReadName()
    {
        StringBuilder name = new StringBuilder();
        while (!name.ToString().EndsWith(".XML", StringComparison.Ordinal))
        {
            int value = input.ReadByte();
            if (value < 0)
            {
                Environment.Exit(0);
            }
            name.Append((char)value);
        }
        string text = name.ToString(0, name.Length - 4);
        return text.Length == 0 || text.Split('/', '\\').Contains("..") ? null : Path.Combine(folder, text.Replace('\\', '/'));
    }

    private static void Answer(string text)
    {
        byte[] bytes = text.Select(c => (byte)c).ToArray();
        output.Write(bytes, 0, bytes.Length);
        output.Flush();
    }

    private static void Delete(string path)
    {
        if (path != null && File.Exists(path))
        {
            File.Delete(path);
            Answer("#");
        }
        else
        {
            Answer("!");
        }
    }

    private static void Send(string path)
    {
        if (path == null || !File.Exists(path))
        {
            Answer("!");
            return;
        }
        byte[] data = File.ReadAllBytes(path);
        Answer("#" + data.Length.ToString("x8"));
        output.Write(data, 0, data.Length);
        output.Flush();
    }

    private static void Receive(string path)
    {
        int length = Convert.ToInt32(ReadText(8), 16);
        byte[] data = new byte[length];
        int count = 0;
        while (count < length)
        {
            int read = input.Read(data, count, length - count);
            if (read <= 0)
            {
                Environment.Exit(0);
            }
            count += read;
        }
        if (path == null)
        {
            Answer("!");
            return;
        }
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, data);
        Answer("#");
    }
}
