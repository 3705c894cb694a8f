using System;
using System.Windows.Forms;

// Shows what the import dialog hands it; closing it ends the dialog's wait.
public sealed class PreviewForm : Form
{
    public string lt;
    public string lu;
    public string lv;

    private readonly Label fileLabel = new Label { Location = new System.Drawing.Point(12, 12), AutoSize = true };
    private readonly Label nameLabel = new Label { Location = new System.Drawing.Point(12, 36), AutoSize = true };
    private readonly Label idLabel = new Label { Location = new System.Drawing.Point(12, 60), AutoSize = true };

    public PreviewForm()
    {
        Text = StringTable.Get(963747458);
        TopMost = true;
        ClientSize = new System.Drawing.Size(360, 120);
        Button doneButton = new Button { Text = StringTable.Get(963746954), Location = new System.Drawing.Point(273, 86) };
        doneButton.Click += (sender, e) => Close();
        Controls.Add(fileLabel);
        Controls.Add(nameLabel);
        Controls.Add(idLabel);
        Controls.Add(doneButton);
        Shown += (sender, e) =>
        {
            fileLabel.Text = lt;
            nameLabel.Text = lu;
            idLabel.Text = lv;
        };
        FormClosed += (sender, e) => DataAccess.BatchSize = 1;
    }
}
