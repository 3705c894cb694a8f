using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

#nullable disable

[DesignerGenerated]
public sealed class ChartForm : Form
{
    private IContainer components;

    private GroupBox modeGroup;

    private RadioButton radioModeFour;

    private RadioButton radioModeThree;

    private RadioButton radioModeTwo;

    private RadioButton radioModeOne;

    private GroupBox actionGroup;

    private Button plotButton;

    private Button deleteButton;

    private Button saveButton;

    private Chart chart;

    private SaveFileDialog saveDialog;

    private Button exportAllButton;

    private int selectedMode;

    public ChartForm()
    {
        this.Shown += ChartForm_Shown;
        this.Load += ChartForm_Load;
        this.Resize += ChartForm_Resize;
        this.InitializeComponent();
    }

    [DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        ChartArea chartArea = new ChartArea();
        Legend legend = new Legend();
        Series series = new Series();
        this.SetModeGroup(new GroupBox());
        this.SetRadioModeFour(new RadioButton());
        this.SetRadioModeThree(new RadioButton());
        this.SetRadioModeTwo(new RadioButton());
        this.SetRadioModeOne(new RadioButton());
        this.SetActionGroup(new GroupBox());
        this.SetPlotButton(new Button());
        this.SetDeleteButton(new Button());
        this.SetSaveButton(new Button());
        this.SetChart(new Chart());
        this.SetSaveDialog(new SaveFileDialog());
        this.SetExportAllButton(new Button());
        this.GetModeGroup().SuspendLayout();
        this.GetActionGroup().SuspendLayout();
        ((ISupportInitialize)this.GetChart()).BeginInit();
        this.SuspendLayout();
        this.GetModeGroup().Controls.Add(this.GetRadioModeFour());
        this.GetModeGroup().Controls.Add(this.GetRadioModeThree());
        this.GetModeGroup().Controls.Add(this.GetRadioModeTwo());
        this.GetModeGroup().Controls.Add(this.GetRadioModeOne());
        this.GetModeGroup().Location = new System.Drawing.Point(12, 12);
        this.GetModeGroup().Name = StringTable.Get(963747726);
        this.GetModeGroup().Size = new System.Drawing.Size(89, 117);
        this.GetModeGroup().TabIndex = 2;
        this.GetModeGroup().TabStop = false;
        this.GetModeGroup().Text = StringTable.Get(963747742);
        this.GetRadioModeFour().AutoSize = true;
        this.GetRadioModeFour().Location = new System.Drawing.Point(6, 88);
        this.GetRadioModeFour().Name = StringTable.Get(963747822);
        this.GetRadioModeFour().Size = new System.Drawing.Size(52, 17);
        this.GetRadioModeFour().TabIndex = 5;
        this.GetRadioModeFour().TabStop = true;
        this.GetRadioModeFour().Text = StringTable.Get(963747832);
        this.GetRadioModeFour().UseVisualStyleBackColor = true;
        this.GetRadioModeThree().AutoSize = true;
        this.GetRadioModeThree().Location = new System.Drawing.Point(6, 65);
        this.GetRadioModeThree().Name = StringTable.Get(963747828);
        this.GetRadioModeThree().Size = new System.Drawing.Size(52, 17);
        this.GetRadioModeThree().TabIndex = 4;
        this.GetRadioModeThree().TabStop = true;
        this.GetRadioModeThree().Text = StringTable.Get(963747782);
        this.GetRadioModeThree().UseVisualStyleBackColor = true;
        this.GetRadioModeTwo().AutoSize = true;
        this.GetRadioModeTwo().Location = new System.Drawing.Point(6, 42);
        this.GetRadioModeTwo().Name = StringTable.Get(963747794);
        this.GetRadioModeTwo().Size = new System.Drawing.Size(52, 17);
        this.GetRadioModeTwo().TabIndex = 3;
        this.GetRadioModeTwo().TabStop = true;
        this.GetRadioModeTwo().Text = StringTable.Get(963747628);
        this.GetRadioModeTwo().UseVisualStyleBackColor = true;
        this.GetRadioModeOne().AutoSize = true;
        this.GetRadioModeOne().Location = new System.Drawing.Point(6, 19);
        this.GetRadioModeOne().Name = StringTable.Get(963747640);
        this.GetRadioModeOne().Size = new System.Drawing.Size(52, 17);
        this.GetRadioModeOne().TabIndex = 2;
        this.GetRadioModeOne().TabStop = true;
        this.GetRadioModeOne().Text = StringTable.Get(963747594);
        this.GetRadioModeOne().UseVisualStyleBackColor = true;
        this.GetActionGroup().Controls.Add(this.GetExportAllButton());
        this.GetActionGroup().Controls.Add(this.GetPlotButton());
        this.GetActionGroup().Controls.Add(this.GetDeleteButton());
        this.GetActionGroup().Controls.Add(this.GetSaveButton());
        this.GetActionGroup().Location = new System.Drawing.Point(12, 135);
        this.GetActionGroup().Name = StringTable.Get(963747590);
        this.GetActionGroup().Size = new System.Drawing.Size(89, 170);
        this.GetActionGroup().TabIndex = 6;
        this.GetActionGroup().TabStop = false;
        this.GetPlotButton().Location = new System.Drawing.Point(6, 77);
        this.GetPlotButton().Name = StringTable.Get(963747606);
        this.GetPlotButton().Size = new System.Drawing.Size(75, 23);
        this.GetPlotButton().TabIndex = 8;
        this.GetPlotButton().Text = StringTable.Get(963747686);
        this.GetPlotButton().UseVisualStyleBackColor = true;
        this.GetDeleteButton().Location = new System.Drawing.Point(6, 48);
        this.GetDeleteButton().Name = StringTable.Get(963747698);
        this.GetDeleteButton().Size = new System.Drawing.Size(75, 23);
        this.GetDeleteButton().TabIndex = 7;
        this.GetDeleteButton().Text = StringTable.Get(963747649);
        this.GetDeleteButton().UseVisualStyleBackColor = true;
        this.GetSaveButton().Location = new System.Drawing.Point(6, 19);
        this.GetSaveButton().Name = StringTable.Get(963747676);
        this.GetSaveButton().Size = new System.Drawing.Size(75, 23);
        this.GetSaveButton().TabIndex = 6;
        this.GetSaveButton().Text = StringTable.Get(963743917);
        this.GetSaveButton().UseVisualStyleBackColor = true;
        chartArea.Name = StringTable.Get(963743930);
        this.GetChart().ChartAreas.Add(chartArea);
        legend.Name = StringTable.Get(963743881);
        this.GetChart().Legends.Add(legend);
        this.GetChart().Location = new System.Drawing.Point(107, 12);
        this.GetChart().Name = StringTable.Get(963743899);
        series.ChartArea = StringTable.Get(963743930);
        series.Legend = StringTable.Get(963743881);
        series.Name = StringTable.Get(963743894);
        this.GetChart().Series.Add(series);
        this.GetChart().Size = new System.Drawing.Size(994, 490);
        this.GetChart().TabIndex = 7;
        this.GetChart().Text = StringTable.Get(963743899);
        this.GetExportAllButton().Location = new System.Drawing.Point(6, 126);
        this.GetExportAllButton().Name = StringTable.Get(963743968);
        this.GetExportAllButton().Size = new System.Drawing.Size(75, 38);
        this.GetExportAllButton().TabIndex = 9;
        this.GetExportAllButton().Text = StringTable.Get(963743990);
        this.GetExportAllButton().UseVisualStyleBackColor = true;
        this.GetExportAllButton().Visible = false;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1113, 514);
        this.Controls.Add(this.GetChart());
        this.Controls.Add(this.GetActionGroup());
        this.Controls.Add(this.GetModeGroup());
        this.Name = StringTable.Get(963743961);
        this.Text = StringTable.Get(963743961);
        this.GetModeGroup().ResumeLayout(performLayout: false);
        this.GetModeGroup().PerformLayout();
        this.GetActionGroup().ResumeLayout(performLayout: false);
        ((ISupportInitialize)this.GetChart()).EndInit();
        this.ResumeLayout(performLayout: false);
    }

    internal GroupBox GetModeGroup()
    {
        return this.modeGroup;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetModeGroup(GroupBox value)
    {
        this.modeGroup = value;
    }

    internal RadioButton GetRadioModeFour()
    {
        return this.radioModeFour;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetRadioModeFour(RadioButton value)
    {
        EventHandler handler = RadioMode_CheckedChanged;
        if (this.radioModeFour != null)
        {
            this.radioModeFour.CheckedChanged -= handler;
        }
        this.radioModeFour = value;
        if (this.radioModeFour != null)
        {
            this.radioModeFour.CheckedChanged += handler;
        }
    }

    internal RadioButton GetRadioModeThree()
    {
        return this.radioModeThree;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetRadioModeThree(RadioButton value)
    {
        EventHandler handler = RadioMode_CheckedChanged;
        if (this.radioModeThree != null)
        {
            this.radioModeThree.CheckedChanged -= handler;
        }
        this.radioModeThree = value;
        if (this.radioModeThree != null)
        {
            this.radioModeThree.CheckedChanged += handler;
        }
    }

    internal RadioButton GetRadioModeTwo()
    {
        return this.radioModeTwo;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetRadioModeTwo(RadioButton value)
    {
        EventHandler handler = RadioMode_CheckedChanged;
        if (this.radioModeTwo != null)
        {
            this.radioModeTwo.CheckedChanged -= handler;
        }
        this.radioModeTwo = value;
        if (this.radioModeTwo != null)
        {
            this.radioModeTwo.CheckedChanged += handler;
        }
    }

    internal RadioButton GetRadioModeOne()
    {
        return this.radioModeOne;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetRadioModeOne(RadioButton value)
    {
        EventHandler handler = RadioMode_CheckedChanged;
        if (this.radioModeOne != null)
        {
            this.radioModeOne.CheckedChanged -= handler;
        }
        this.radioModeOne = value;
        if (this.radioModeOne != null)
        {
            this.radioModeOne.CheckedChanged += handler;
        }
    }

    internal GroupBox GetActionGroup()
    {
        return this.actionGroup;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetActionGroup(GroupBox value)
    {
        this.actionGroup = value;
    }

    internal Button GetPlotButton()
    {
        return this.plotButton;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetPlotButton(Button value)
    {
        EventHandler handler = PlotButton_Click;
        if (this.plotButton != null)
        {
            this.plotButton.Click -= handler;
        }
        this.plotButton = value;
        if (this.plotButton != null)
        {
            this.plotButton.Click += handler;
        }
    }

    internal Button GetDeleteButton()
    {
        return this.deleteButton;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetDeleteButton(Button value)
    {
        EventHandler handler = DeleteButton_Click;
        if (this.deleteButton != null)
        {
            this.deleteButton.Click -= handler;
        }
        this.deleteButton = value;
        if (this.deleteButton != null)
        {
            this.deleteButton.Click += handler;
        }
    }

    internal Button GetSaveButton()
    {
        return this.saveButton;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetSaveButton(Button value)
    {
        EventHandler handler = SaveButton_Click;
        if (this.saveButton != null)
        {
            this.saveButton.Click -= handler;
        }
        this.saveButton = value;
        if (this.saveButton != null)
        {
            this.saveButton.Click += handler;
        }
    }

    internal Chart GetChart()
    {
        return this.chart;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetChart(Chart value)
    {
        this.chart = value;
    }

    internal SaveFileDialog GetSaveDialog()
    {
        return this.saveDialog;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetSaveDialog(SaveFileDialog value)
    {
        this.saveDialog = value;
    }

    internal Button GetExportAllButton()
    {
        return this.exportAllButton;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void SetExportAllButton(Button value)
    {
        EventHandler handler = ExportAllButton_Click;
        if (this.exportAllButton != null)
        {
            this.exportAllButton.Click -= handler;
        }
        this.exportAllButton = value;
        if (this.exportAllButton != null)
        {
            this.exportAllButton.Click += handler;
        }
    }

    private void ChartForm_Load(object sender, EventArgs e)
    {
        this.selectedMode = 0;
        this.Location = AppHost.Forms.GetMainForm().Location;
        this.Text = StringTable.Get(963745967);
        string iconPath = Directory.GetCurrentDirectory() + StringTable.Get(963743791);
        if (File.Exists(iconPath))
        {
            Icon icon = new Icon(iconPath);
            this.Icon = icon;
        }
        this.GetChart().ChartAreas.Clear();
        this.GetChart().Series.Clear();
        this.GetChart().Legends.Clear();
        this.GetRadioModeOne().Enabled = false;
        this.GetRadioModeTwo().Enabled = false;
        this.GetRadioModeThree().Enabled = false;
        this.GetRadioModeFour().Enabled = false;
        this.GetRadioModeOne().Checked = false;
        this.GetRadioModeTwo().Checked = false;
        this.GetRadioModeThree().Checked = false;
        this.GetRadioModeFour().Checked = false;
        if (DataAccess.IsProcessRunning())
        {
            this.EnableAvailableModes();
        }
        else
        {
            Interaction.MsgBox(StringTable.Get(963743807));
        }
    }

    private void ChartForm_Shown(object sender, EventArgs e)
    {
        this.selectedMode = 0;
        this.GetRadioModeOne().Checked = false;
        this.GetRadioModeTwo().Checked = false;
        this.GetRadioModeThree().Checked = false;
        this.GetRadioModeFour().Checked = false;
    }

    private void RadioMode_CheckedChanged(object sender, EventArgs e)
    {
        this.selectedMode = 0;
        if (this.GetRadioModeOne().Checked)
        {
            this.selectedMode = 1;
        }
        if (this.GetRadioModeTwo().Checked)
        {
            this.selectedMode = 2;
        }
        if (this.GetRadioModeThree().Checked)
        {
            this.selectedMode = 3;
        }
        if (this.GetRadioModeFour().Checked)
        {
            this.selectedMode = 4;
        }
    }

    private void EnableAvailableModes()
    {
        string[] fileList = null;
        int fileCount = DataAccess.ReadFileList(ref fileList);
        this.GetExportAllButton().Visible = false;
        if (fileCount <= 0)
        {
            return;
        }

        int slot = 1;
        do
        {
            if (DataAccess.ElapsedSeconds >= 2f)
            {
                if (Operators.CompareString(fileList[slot - 1], StringTable.Get(963743768), false) == 0)
                {
                    this.GetRadioModeOne().Enabled = true;
                }
                if (Operators.CompareString(fileList[slot - 1], StringTable.Get(963743843), false) == 0)
                {
                    this.GetRadioModeTwo().Enabled = true;
                }
                if (Operators.CompareString(fileList[slot - 1], StringTable.Get(963743862), false) == 0)
                {
                    this.GetRadioModeThree().Enabled = true;
                }
                if (Operators.CompareString(fileList[slot - 1], StringTable.Get(963743833), false) == 0)
                {
                    this.GetRadioModeFour().Enabled = true;
                }
                if (Strings.InStr(fileList[slot - 1], StringTable.Get(963744172)) != 0)
                {
                    this.GetExportAllButton().Visible = true;
                }
            }
            else
            {
                if (Operators.CompareString(fileList[slot - 1], StringTable.Get(963744177), false) == 0)
                {
                    this.GetRadioModeOne().Enabled = true;
                }
                if (Operators.CompareString(fileList[slot - 1], StringTable.Get(963744130), false) == 0)
                {
                    this.GetRadioModeTwo().Enabled = true;
                }
                if (Operators.CompareString(fileList[slot - 1], StringTable.Get(963744147), false) == 0)
                {
                    this.GetRadioModeThree().Enabled = true;
                }
                if (Operators.CompareString(fileList[slot - 1], StringTable.Get(963744236), false) == 0)
                {
                    this.GetRadioModeFour().Enabled = true;
                }
                if (Strings.InStr(fileList[slot - 1], StringTable.Get(963744253)) != 0)
                {
                    this.GetExportAllButton().Visible = true;
                }
            }
            checked
            {
                slot++;
            }
        }
        while (slot <= fileCount);
    }

    private bool CanRunAction()
    {
        bool result = false;
        if (this.selectedMode == 0)
        {
            Interaction.MsgBox(StringTable.Get(963744200), Title: StringTable.Get(963745967));
        }
        else if (!DataAccess.IsProcessRunning())
        {
            Interaction.MsgBox(StringTable.Get(963744043), Title: StringTable.Get(963745967));
        }
        else
        {
            result = true;
        }
        return result;
    }

    private void SaveButton_Click(object sender, EventArgs e)
    {
        if (!this.CanRunAction())
        {
            return;
        }

        string fileName;
        if (DataAccess.ElapsedSeconds >= 2f)
        {
            fileName = StringTable.Get(963744048) + Conversions.ToString(this.selectedMode) + StringTable.Get(963744000);
        }
        else
        {
            fileName = StringTable.Get(963744029) + Conversions.ToString(this.selectedMode) + StringTable.Get(963744000);
        }

        if (!DataAccess.DownloadImage(fileName, false))
        {
            Interaction.MsgBox(StringTable.Get(963744083), Title: StringTable.Get(963745967));
            return;
        }

        this.GetSaveDialog().Title = StringTable.Get(963744107);
        this.GetSaveDialog().InitialDirectory = DataAccess.DataDirectory;
        this.GetSaveDialog().Filter = StringTable.Get(963744101);
        this.GetSaveDialog().FileName = fileName;
        this.GetSaveDialog().CheckFileExists = false;
        if (this.GetSaveDialog().ShowDialog() != DialogResult.OK || Operators.CompareString(this.GetSaveDialog().FileName, string.Empty, false) == 0)
        {
            return;
        }

        fileName = this.GetSaveDialog().FileName;
        DataAccess.DataDirectory = Path.GetDirectoryName(fileName);
        FileSystem.FileOpen(1, fileName, OpenMode.Binary);
        if (FileSystem.LOF(1) > 0L)
        {
            int[] fileNumbers = new int[1] { 1 };
            FileSystem.FileClose(fileNumbers);
            FileSystem.Kill(fileName);
            FileSystem.FileOpen(1, fileName, OpenMode.Binary);
        }

        long first = 1L;
        long length = DataAccess.FileLength;
        long position = first;
        checked
        {
            while (position <= length)
            {
                FileSystem.FilePut(1, DataAccess.FileBuffer[(int)(position - 1)]);
                position++;
            }

            int[] fileNumbers = new int[1] { 1 };
            FileSystem.FileClose(fileNumbers);
            DataAccess.FileBuffer = new byte[2];
        }
    }

    private void DeleteButton_Click(object sender, EventArgs e)
    {
        if (!this.CanRunAction())
        {
            return;
        }

        string fileName = StringTable.Get(963744029) + Conversions.ToString(this.selectedMode) + StringTable.Get(963744000);
        DataAccess.WriteFileSection(fileName, false);
        if (this.selectedMode == 1)
        {
            this.GetRadioModeOne().Checked = false;
            this.GetRadioModeOne().Enabled = false;
        }
        if (this.selectedMode == 2)
        {
            this.GetRadioModeTwo().Checked = false;
            this.GetRadioModeTwo().Enabled = false;
        }
        if (this.selectedMode == 3)
        {
            this.GetRadioModeThree().Checked = false;
            this.GetRadioModeThree().Enabled = false;
        }
        if (this.selectedMode == 4)
        {
            this.GetRadioModeFour().Checked = false;
            this.GetRadioModeFour().Enabled = false;
        }
        this.selectedMode = 0;
    }

    private void PlotButton_Click(object sender, EventArgs e)
    {
        if (!this.CanRunAction())
        {
            return;
        }

        string text;
        if (DataAccess.ElapsedSeconds >= 2f)
        {
            text = StringTable.Get(963744048) + Conversions.ToString(this.selectedMode) + StringTable.Get(963744000);
        }
        else
        {
            text = StringTable.Get(963744029) + Conversions.ToString(this.selectedMode) + StringTable.Get(963744000);
        }

        this.GetChart().ChartAreas.Clear();
        this.GetChart().Series.Clear();
        this.GetChart().Legends.Clear();
        if (!DataAccess.DownloadImage(text, false))
        {
            Interaction.MsgBox(StringTable.Get(963744083), Title: StringTable.Get(963745967));
            return;
        }

        int index = 0;
        int sampleIndex = 0;
        int channelCount = 0;
        string line = string.Empty;
        checked
        {
            while (index < DataAccess.FileLength)
            {
                if (DataAccess.FileBuffer[index] == 13 || DataAccess.FileBuffer[index] == 10)
                {
                    if (DataAccess.FileBuffer[index] == 13)
                    {
                        index++;
                    }

                    string[] fields = line.Split(',');
                    if (Operators.CompareString(fields[0], StringTable.Get(963744442), false) == 0)
                    {
                        channelCount = global::System.Linq.Enumerable.Count(fields) - 2;
                        int firstChannel = 1;
                        int lastChannel = channelCount;
                        for (int channel = firstChannel; channel <= lastChannel; channel++)
                        {
                            try
                            {
                                this.GetChart().ChartAreas.Add(fields[channel]);
                            }
                            catch (Exception ex)
                            {
                                ProjectData.SetProjectError(ex);
                                fields[channel] = fields[channel] + StringTable.Get(963744439) + Conversions.ToString(channel);
                                this.GetChart().ChartAreas.Add(fields[channel]);
                                ProjectData.ClearProjectError();
                            }
                            this.GetChart().ChartAreas[fields[channel]].Position.Auto = false;
                            this.GetChart().ChartAreas[fields[channel]].Position.X = 0f;
                            this.GetChart().ChartAreas[fields[channel]].Position.Y = (float)unchecked((double)(channel - 1) / (double)channelCount * 100.0);
                            this.GetChart().ChartAreas[fields[channel]].Position.Height = (float)(100.0 / (double)channelCount);
                            this.GetChart().ChartAreas[fields[channel]].Position.Width = 85f;
                            this.GetChart().ChartAreas[fields[channel]].InnerPlotPosition.Auto = false;
                            this.GetChart().ChartAreas[fields[channel]].InnerPlotPosition.X = 7f;
                            this.GetChart().ChartAreas[fields[channel]].InnerPlotPosition.Y = 5f;
                            this.GetChart().ChartAreas[fields[channel]].InnerPlotPosition.Width = 93f;
                            this.GetChart().ChartAreas[fields[channel]].InnerPlotPosition.Height = 80f;
                            this.GetChart().Legends.Add(fields[channel]);
                            this.GetChart().Legends[fields[channel]].Position.Auto = false;
                            this.GetChart().Legends[fields[channel]].Position.X = 85f;
                            this.GetChart().Legends[fields[channel]].Position.Y = (float)unchecked((double)(channel - 1) / (double)channelCount * 100.0);
                            this.GetChart().Legends[fields[channel]].Position.Height = (float)(100.0 / (double)channelCount);
                            this.GetChart().Legends[fields[channel]].Position.Width = 15f;
                            this.GetChart().Series.Add(fields[channel]);
                            this.GetChart().Series[fields[channel]].ChartType = SeriesChartType.Spline;
                            this.GetChart().Series[fields[channel]].ChartArea = fields[channel];
                            this.GetChart().Series[fields[channel]].Legend = fields[channel];
                        }
                    }
                    else
                    {
                        int firstChannel = 1;
                        int lastChannel = channelCount;
                        for (int channel = firstChannel; channel <= lastChannel; channel++)
                        {
                            this.GetChart().Series[channel - 1].Points.AddXY(Conversion.Val((double)sampleIndex / 10.0), Conversion.Val(fields[channel]));
                        }
                        sampleIndex++;
                    }

                    line = string.Empty;
                }
                else
                {
                    line += Conversions.ToString(Strings.Chr(DataAccess.FileBuffer[index]));
                }

                index++;
            }

            this.GetChart().Refresh();
        }
    }

    private void ChartForm_Resize(object sender, EventArgs e)
    {
        checked
        {
            this.GetChart().Width = this.Width - 135;
            this.GetChart().Height = this.Height - 63;
        }
    }

    private void ExportAllButton_Click(object sender, EventArgs e)
    {
        if (!DataAccess.IsProcessRunning())
        {
            Interaction.MsgBox(StringTable.Get(963744043), Title: StringTable.Get(963745967));
            return;
        }

        bool saved = false;
        int slot = 1;
        string fileName;
        checked
        {
            do
            {
                if (DataAccess.ElapsedSeconds >= 2f)
                {
                    fileName = StringTable.Get(963744172) + Conversions.ToString(slot) + StringTable.Get(963744000);
                }
                else
                {
                    fileName = StringTable.Get(963744399) + Conversions.ToString(slot) + StringTable.Get(963744000);
                }

                if (DataAccess.DownloadImage(fileName, false))
                {
                    this.GetSaveDialog().Title = StringTable.Get(963744107);
                    this.GetSaveDialog().InitialDirectory = DataAccess.DataDirectory;
                    this.GetSaveDialog().Filter = StringTable.Get(963744101);
                    this.GetSaveDialog().FileName = fileName;
                    this.GetSaveDialog().CheckFileExists = false;
                    if (this.GetSaveDialog().ShowDialog() != DialogResult.OK || Operators.CompareString(this.GetSaveDialog().FileName, string.Empty, false) == 0)
                    {
                        return;
                    }

                    fileName = this.GetSaveDialog().FileName;
                    DataAccess.DataDirectory = Path.GetDirectoryName(fileName);
                    FileSystem.FileOpen(1, fileName, OpenMode.Binary);
                    if (FileSystem.LOF(1) > 0L)
                    {
                        int[] openFileNumbers = new int[1] { 1 };
                        FileSystem.FileClose(openFileNumbers);
                        FileSystem.Kill(fileName);
                        FileSystem.FileOpen(1, fileName, OpenMode.Binary);
                    }

                    long first = 1L;
                    long length = DataAccess.FileLength;
                    long position = first;
                    while (position <= length)
                    {
                        FileSystem.FilePut(1, DataAccess.FileBuffer[(int)(position - 1)]);
                        position++;
                    }

                    int[] fileNumbers = new int[1] { 1 };
                    FileSystem.FileClose(fileNumbers);
                    DataAccess.FileBuffer = new byte[2];
                    saved = true;
                }

                slot++;
            }
            while (slot <= 10);
        }

        if (!saved)
        {
            Interaction.MsgBox(StringTable.Get(963744409), Title: StringTable.Get(963745967));
        }
    }
}
