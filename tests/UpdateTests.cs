using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class UpdateTests
{
    private static readonly string Served = TestUnit.Folder + ".updates";
    private static readonly string AppData = TestUnit.Folder + ".appdata";

    [Fact]
    public void NewestVersionAndInstallerComeFromTheUpdateServer()
    {
        Directory.CreateDirectory(Path.Combine(Served, "files"));
        Directory.CreateDirectory(AppData);
        File.WriteAllText(Path.Combine(Served, "files/version.ini.txt"), "fordcal= 2.4.1\r\nfordupd= 1.0.7\r\n");
        File.WriteAllText(Path.Combine(Served, "files/supload.exe"), "installer");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:18124");
        Process server = Process.Start(new ProcessStartInfo("mono", Path.Combine(TestUnit.Root, "stubs/UpdateServer/bin/Debug/net48/UpdateServer.exe") + " 18124 " + Served) { UseShellExecute = false });
        // LaunchInstaller starts the updater from the program's folder: here, the test host's.
        string updater = Path.Combine(Application.StartupPath, "supload.exe");
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "supload.exe"), updater, true);
        try
        {
            for (int i = 0; i < 50 && DataAccess.FetchLatestVersion() == string.Empty; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("2.4.1", DataAccess.FetchLatestVersion());
            Assert.Equal(Environment.MachineName.Substring(0, Math.Min(49, Environment.MachineName.Length)), DataAccess.GetProductName());

            Assert.True(DataAccess.LaunchInstaller("7"));
            Assert.Equal("installer", File.ReadAllText(Path.Combine(AppData, "chc.bin7")));
            string record = Path.Combine(AppData, "supload.log");
            for (int i = 0; i < 100 && !File.Exists(record); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("chc.bin|" + AppData + "\\chc.bin7| 9240X80 " + AppData + "|9", File.ReadAllText(record).Trim());

            File.WriteAllText(Path.Combine(Served, "files/version.ini.txt"), "fordupd= 1.0.7\r\n");
            Assert.Equal(string.Empty, DataAccess.FetchLatestVersion());
            File.Delete(Path.Combine(Served, "files/supload.exe"));
            Assert.False(DataAccess.LaunchInstaller("8"));
            Assert.False(File.Exists(Path.Combine(AppData, "chc.bin8")));
            server.Kill();
            server.WaitForExit();
            Assert.Equal(string.Empty, DataAccess.FetchLatestVersion());
        }
        finally
        {
            File.Delete(updater);
        }
    }
}
