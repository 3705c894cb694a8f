// Stand-in for the updater (supload.exe) that the program copies and starts to install a new
// version. It installs nothing: it records what it was asked to install, a line in
// supload.log beside the installer file (its arguments and the installer's size), and ends.
using System;
using System.IO;

public static class Updater
{
    public static int Main(string[] args)
    {
        string installer = args.Length > 1 ? args[1].Replace('\\', '/') : string.Empty;
        string size = File.Exists(installer) ? new FileInfo(installer).Length.ToString() : "missing";
        string folder = Path.GetDirectoryName(Path.GetFullPath(installer == string.Empty ? "." : installer));
        File.AppendAllText(Path.Combine(folder, "supload.log"), string.Join("|", args) + "|" + size + Environment.NewLine);
        return 0;
    }
}
