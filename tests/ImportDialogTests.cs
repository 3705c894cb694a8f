using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ImportDialogTests
{
    private static SaveImportForm Open(int type)
    {
        DataAccess.InitializeData();
        SaveImportForm dialog = new SaveImportForm();
        dialog.Show();
        dialog.EntryComboBox.SelectedIndex = type;
        return dialog;
    }

    // A file of that size with the text at that offset.
    private static string CalibrationFile(long size, int offset = 0, string text = "")
    {
        string path = Path.Combine(Path.GetTempPath(), "unittool-cal.bin");
        using (FileStream file = new FileStream(path, FileMode.Create))
        {
            file.SetLength(size);
            file.Position = offset;
            file.Write(System.Text.Encoding.ASCII.GetBytes(text), 0, text.Length);
        }
        return path;
    }

    [Fact]
    public void DialogListsTheCalibrationTypesAndConfirmWaitsForNameAndFile()
    {
        using (SaveImportForm dialog = Open(0))
        {
            Assert.Equal(77, dialog.EntryComboBox.Items.Count);
            Assert.Equal(StringTable.Get(963739999), dialog.EntryComboBox.Items[0]);
            Assert.False(dialog.ConfirmButton.Enabled);
            dialog.NameTextBox.Text = "unit one";
            Assert.False(dialog.ConfirmButton.Enabled);
            dialog.FilePathTextBox.Text = "/tmp/cal.bin";
            Assert.True(dialog.ConfirmButton.Enabled);
        }
    }

    [Fact]
    public void LoadPutsTheIdAtTheTypesOffsetInTheBoxItsFlagsNames()
    {
        using (SaveImportForm dialog = Open(0))
        {
            dialog.FilePathTextBox.Text = CalibrationFile(100, 67, "AB12345");
            dialog.LoadButton.PerformClick();
            Assert.Equal("AB12345", dialog.TrainerNameTextBox.Text);
            Assert.Equal(string.Empty, dialog.TrainerIdTextBox.Text);
            dialog.EntryComboBox.SelectedIndex = 20;
            dialog.FilePathTextBox.Text = CalibrationFile(600, 516, "ZX\u000198765");
            dialog.LoadButton.PerformClick();
            Assert.Equal(string.Empty, dialog.TrainerIdTextBox.Text);
            CalibrationFile(600, 516, "ZX98765");
            dialog.LoadButton.PerformClick();
            Assert.Equal("ZX98765", dialog.TrainerIdTextBox.Text);
        }
    }

    [Fact]
    public void TypeChoiceSetsTheFlagAndPreviewBoxes()
    {
        using (SaveImportForm dialog = Open(25))
        {
            Assert.True(dialog.FlagCheckBox.Checked && dialog.FlagCheckBox.Enabled);
            Assert.False(dialog.PreviewCheckBox.Enabled);
            dialog.EntryComboBox.SelectedIndex = 0;
            Assert.False(dialog.FlagCheckBox.Checked || dialog.FlagCheckBox.Enabled);
            Assert.True(dialog.PreviewCheckBox.Enabled);
        }
    }

    [Fact]
    public void ValidateFileTakesTheTypesSizesOnly()
    {
        DataAccess.InitializeData();
        Assert.True(DataAccess.ValidateFile(CalibrationFile(2031616), 1, false));
        bool fits = true;
        Assert.Single(Dialogs.Answer(() => fits = DataAccess.ValidateFile(CalibrationFile(2031615), 1, false)));
        Assert.False(fits);
        Assert.True(DataAccess.ValidateFile(CalibrationFile(1769472), 20, false));
        Assert.True(DataAccess.ValidateFile(CalibrationFile(2883584 - 262144), 43, true));
        Dialogs.Answer(() => fits = DataAccess.ValidateFile(CalibrationFile(2883584 - 262144), 43, false));
        Assert.False(fits);
        Assert.True(DataAccess.ValidateFile(CalibrationFile(12), 38, false));
        Dialogs.Answer(() => fits = DataAccess.ValidateFile("/nonexistent/cal.bin", 1, false));
        Assert.False(fits);
    }

    [Fact]
    public void ConfirmChecksNameAndFileThenHandsOnTheImport()
    {
        using (SaveImportForm dialog = Open(1))
        {
            MethodInfo confirm = typeof(SaveImportForm).GetMethod("ConfirmButton_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(new[] { "963747570" }, Dialogs.Answer(() => confirm.Invoke(dialog, new object[] { null, null })));
            dialog.NameTextBox.Text = new string('n', 32);
            dialog.FilePathTextBox.Text = "/tmp/" + new string('f', 55);
            Assert.Equal(new[] { "963747540" }, Dialogs.Answer(() => dialog.ConfirmButton.PerformClick()));
            dialog.NameTextBox.Text = "unit one";
            Assert.Equal(new[] { "963747354" + "55" + "963747455" }, Dialogs.Answer(() => dialog.ConfirmButton.PerformClick()));
            dialog.FilePathTextBox.Text = CalibrationFile(10);
            Assert.Single(Dialogs.Answer(() => dialog.ConfirmButton.PerformClick()));
            Assert.True(dialog.Visible);

            string path = CalibrationFile(2031616);
            dialog.FilePathTextBox.Text = path;
            dialog.NotesTextBox.Text = "notes";
            dialog.TrainerNameTextBox.Text = "AB12345";
            dialog.PreviewCheckBox.Checked = true;
            string previewed = null;
            Timer done = new Timer { Interval = 50 };
            done.Tick += (sender, e) =>
            {
                PreviewForm preview = AppHost.Forms.qy();
                if (preview.Visible)
                {
                    previewed = preview.lt + " " + preview.lu;
                    preview.Close();
                }
            };
            done.Start();
            dialog.ConfirmButton.PerformClick();
            done.Dispose();
            Assert.Equal(path + " AB12345", previewed);
            Assert.False(dialog.Visible);
            Assert.Equal(1, DataAccess.ItemLimit);
            ReleaseInfo import = DataAccess.CurrentUser;
            Assert.Equal(new[] { "unit one", "notes", path, "963745932", "AB12345", "" }, new[] { import.jt, import.ju, import.jv, import.jw, import.jx, import.jy });
            Assert.False(import.jz);
        }
    }

    [Fact]
    public void CancelClosesWithNoType()
    {
        using (SaveImportForm dialog = Open(3))
        {
            dialog.CancelButton.PerformClick();
            Assert.Equal(255, DataAccess.ItemLimit);
            Assert.False(dialog.Visible);
        }
    }
}
