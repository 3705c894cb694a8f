using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ImportDialogTests
{
    [Fact]
    public void DialogListsTheCalibrationTypesAndConfirmWaitsForNameAndFile()
    {
        DataAccess.InitializeData();
        using (SaveImportForm dialog = new SaveImportForm())
        {
            dialog.Show();
            Assert.Equal(77, dialog.EntryComboBox.Items.Count);
            Assert.Equal(StringTable.Get(963739999), dialog.EntryComboBox.Items[0]);
            Assert.False(dialog.ConfirmButton.Enabled);
            dialog.NameTextBox.Text = "unit one";
            Assert.False(dialog.ConfirmButton.Enabled);
            dialog.FilePathTextBox.Text = "/tmp/cal.bin";
            Assert.True(dialog.ConfirmButton.Enabled);
            dialog.NameTextBox.Text = string.Empty;
            Assert.False(dialog.ConfirmButton.Enabled);
        }
    }

    [Fact]
    public void LogsWindowCanBeCreated()
    {
        using (ChartForm form = new ChartForm())
        {
            Assert.Single(form.GetChart().ChartAreas);
        }
    }
}
