using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class LogsWindowTests
{
    private const string Csv = "963744442,Speed,Load,Temp,\r\n0,1.5,20,30,\r\n1,2.5,21,31,\r\n2,3.5,22,32,\r\n";
    private static readonly string LogOne = StringTable.Get(963744029) + "1" + StringTable.Get(963744000);

    private static ChartForm Open()
    {
        DataAccess.InitializeData();
        ChartForm form = new ChartForm();
        Dialogs.Answer(() =>
        {
            form.Show();
            Application.DoEvents();
        });
        // Mono checks the first radio button when the window takes the focus, after Shown
        // has cleared them: clear them again, as the window means to open.
        foreach (RadioButton mode in form.GetModeGroup().Controls)
        {
            mode.Checked = false;
        }
        return form;
    }

    private static string TempFile(string name)
    {
        string path = Path.Combine(Path.GetTempPath(), "unittool-" + name);
        File.Delete(path);
        return path;
    }

    [Fact]
    public void OpeningEnablesTheModesOfTheLogsTheUnitHolds()
    {
        TestUnit.Load("963744177", Csv, "963744147", Csv, "9637442531", Csv);
        using (ChartForm form = Open())
        {
            Assert.True(form.GetRadioModeOne().Enabled);
            Assert.False(form.GetRadioModeTwo().Enabled);
            Assert.True(form.GetRadioModeThree().Enabled);
            Assert.False(form.GetRadioModeFour().Enabled);
            Assert.True(form.GetExportAllButton().Visible);
        }
        TestUnit.Load("963744130", Csv);
        using (ChartForm form = Open())
        {
            Assert.True(form.GetRadioModeTwo().Enabled);
            Assert.False(form.GetRadioModeOne().Enabled);
            Assert.False(form.GetExportAllButton().Visible);
        }
    }

    [Fact]
    public void WithNoUnitEveryActionSaysSo()
    {
        TestUnit.Load();
        TestUnit.Stop();
        ChartForm form = new ChartForm();
        Assert.Equal(new[] { "963743807" }, Dialogs.Answer(() =>
        {
            form.Show();
            Application.DoEvents();
        }));
        Assert.False(form.GetRadioModeOne().Enabled);
        form.GetRadioModeOne().Checked = true;
        Assert.Equal(new[] { "963744043" }, Dialogs.Answer(() => form.GetSaveButton().PerformClick()));
        form.Dispose();
        TestUnit.Start();
    }

    [Fact]
    public void SaveWritesTheChosenLogToThePickedFile()
    {
        TestUnit.Load("963744177", Csv, LogOne, Csv);
        string target = TempFile("saved.csv");
        using (ChartForm form = Open())
        {
            Assert.Equal(new[] { "963744200" }, Dialogs.Answer(() => form.GetSaveButton().PerformClick()));
            form.GetRadioModeOne().Checked = true;
            Dialogs.Answer(() => form.GetSaveButton().PerformClick(), dialog => Dialogs.SaveAs(form.GetSaveDialog(), target));
            Assert.Equal(Csv, File.ReadAllText(target));
            form.GetRadioModeTwo().Checked = true;
            Assert.Equal(new[] { "963744083" }, Dialogs.Answer(() => form.GetSaveButton().PerformClick()));
        }
    }

    [Fact]
    public void DeleteRemovesTheLogFromTheUnitAndDisablesItsMode()
    {
        TestUnit.Load("963744177", Csv, LogOne, Csv);
        using (ChartForm form = Open())
        {
            form.GetRadioModeOne().Checked = true;
            form.GetDeleteButton().PerformClick();
            Assert.Null(TestUnit.Read(LogOne));
            Assert.False(form.GetRadioModeOne().Enabled);
        }
    }

    [Fact]
    public void PlotDrawsEachChannelInItsOwnAreaEvenWhenNamedTwice()
    {
        TestUnit.Load("963744177", Csv, LogOne, Csv.Replace("Load", "Speed"));
        using (ChartForm form = Open())
        {
            form.GetRadioModeOne().Checked = true;
            form.GetPlotButton().PerformClick();
            var chart = form.GetChart();
            Assert.Equal(new[] { "Speed", "Speed9637444392", "Temp" }, chart.ChartAreas.Select(area => area.Name));
            Assert.Equal(3, chart.Legends.Count);
            Assert.Equal("Speed9637444392", chart.Series[1].ChartArea);
            Assert.Equal(new[] { 0.0, 0.1, 0.2 }, chart.Series[2].Points.Select(point => point.XValue));
            Assert.Equal(new[] { 30.0, 31.0, 32.0 }, chart.Series[2].Points.Select(point => point.YValue));
        }
    }

    [Fact]
    public void ExportAllSavesEachExportLogTheUnitHolds()
    {
        TestUnit.Load("9637442531", Csv, "9637443991963744000", "one", "9637443993963744000", "three");
        string[] targets = { TempFile("export1.csv"), TempFile("export3.csv") };
        int answered = 0;
        using (ChartForm form = Open())
        {
            Dialogs.Answer(() => form.GetExportAllButton().PerformClick(), dialog => Dialogs.SaveAs(form.GetSaveDialog(), targets[answered++]));
            Assert.Equal("one", File.ReadAllText(targets[0]));
            Assert.Equal("three", File.ReadAllText(targets[1]));
            TestUnit.Load();
            Assert.Equal(new[] { "963744409" }, Dialogs.Answer(() => form.GetExportAllButton().PerformClick()));
        }
    }
}
