using System;
using System.Windows.Forms;

// The main window: opens the logs window and the import dialog.
public sealed class MainForm : Form
{
    public MainForm()
    {
        Text = StringTable.Get(963745967);
        ClientSize = new System.Drawing.Size(220, 76);
        Button logsButton = new Button { Text = StringTable.Get(963743961), Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(196, 23) };
        logsButton.Click += (sender, e) => new ChartForm().Show(this);
        Button importButton = new Button { Text = StringTable.Get(963747478), Location = new System.Drawing.Point(12, 41), Size = new System.Drawing.Size(196, 23) };
        importButton.Click += (sender, e) =>
        {
            DataAccess.ItemLimit = -1;
            new SaveImportForm().ShowDialog(this);
        };
        Controls.Add(logsButton);
        Controls.Add(importButton);
    }
}
