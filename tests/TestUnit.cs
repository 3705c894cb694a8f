using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

// The unit stand-in on a folder of its own, joined to a pseudo-terminal by socat.
public static class TestUnit
{
    public static readonly string Root = FindRoot();
    public static readonly string Folder = Path.Combine(Path.GetTempPath(), "unittool-tests-" + Process.GetCurrentProcess().Id);
    private static readonly string Link = Folder + ".tty";
    private static Process socat;

    static TestUnit()
    {
        Directory.CreateDirectory(Folder);
        SerialLink.PortName = Link;
        // The unit goes when the test run ends, however it ends.
        string watch = "while kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null; do sleep 1; done; pkill -f " + Folder;
        Process.Start(new ProcessStartInfo("sh", "-c \"" + watch + "\"") { UseShellExecute = false });
        Start();
    }

    private static string FindRoot()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs")))
        {
            dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        }
        return dir;
    }

    public static void Start()
    {
        string device = Path.Combine(Root, "stubs/Device/bin/Debug/net48/Device.exe");
        socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Link + " EXEC:\"mono " + device + " " + Folder + "\"") { UseShellExecute = false });
        for (int i = 0; i < 50 && !(File.Exists(Link) && DataAccess.IsProcessRunning()); i++)
        {
            Thread.Sleep(100);
        }
    }

    public static void Stop()
    {
        if (socat != null && !socat.HasExited)
        {
            Process.Start("kill", socat.Id.ToString()).WaitForExit();
            socat.WaitForExit();
        }
        for (int i = 0; i < 50 && File.Exists(Link); i++)
        {
            Thread.Sleep(100);
        }
    }

    // Empties the unit's folder and puts the given files on it.
    public static void Load(params string[] namesAndTexts)
    {
        if (socat.HasExited)
        {
            Start();
        }
        foreach (string file in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories))
        {
            File.Delete(file);
        }
        for (int i = 0; i < namesAndTexts.Length; i += 2)
        {
            string path = Path.Combine(Folder, namesAndTexts[i]);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, namesAndTexts[i + 1]);
        }
    }

    public static string Read(string name)
    {
        string path = Path.Combine(Folder, name);
        return File.Exists(path) ? File.ReadAllText(path) : null;
    }
}

// Answers the modal windows that an action opens and tells what each said.
public static class Dialogs
{
    public static List<string> Answer(Action action, Func<Form, bool> answer = null)
    {
        List<string> said = new List<string>();
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                said.Add(text != null ? (string)text.GetValue(form) : form.Text);
                if (answer == null || !answer(form))
                {
                    form.Close();
                }
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Dispose();
        }
        return said;
    }

    // Answers a file dialog by typing the path and pressing its save button.
    public static bool SaveAs(FileDialog dialog, string path)
    {
        BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
        ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
        return true;
    }
}
