using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

[DesignerGenerated]
public sealed class SaveImportForm : Form
{
	[DebuggerNonUserCode]
	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && components != null)
			{
				components.Dispose();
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
		this.EntryComboBox = new ComboBox();
		this.ConfirmButton = new Button();
		this.FileDialog = new OpenFileDialog();
		this.SlotLabel = new Label();
		this.NameLabel = new Label();
		this.NameTextBox = new TextBox();
		this.NotesLabel = new Label();
		this.NotesTextBox = new TextBox();
		this.TrainerNameLabel = new Label();
		this.TrainerNameTextBox = new TextBox();
		this.TrainerIdTextBox = new TextBox();
		this.TrainerIdLabel = new Label();
		this.FileLabel = new Label();
		this.FilePathTextBox = new TextBox();
		this.VersionComboBox = new ComboBox();
		this.VersionLabel = new Label();
		this.CancelButton = new Button();
		this.BrowseButton = new Button();
		this.OptionsPanel = new Panel();
		this.FlagCheckBox = new CheckBox();
		this.LoadButton = new Button();
		this.PreviewCheckBox = new CheckBox();
		this.OptionsPanel.SuspendLayout();
		this.SuspendLayout();
		this.EntryComboBox.FormattingEnabled = true;
		this.EntryComboBox.Location = new System.Drawing.Point(73, 3);
		this.EntryComboBox.Name = StringTable.Get(963746646);
		this.EntryComboBox.Size = new System.Drawing.Size(157, 21);
		this.EntryComboBox.TabIndex = 5;
		this.ConfirmButton.Location = new System.Drawing.Point(273, 51);
		this.ConfirmButton.Name = StringTable.Get(963747001);
		this.ConfirmButton.Size = new System.Drawing.Size(75, 23);
		this.ConfirmButton.TabIndex = 7;
		this.ConfirmButton.Text = StringTable.Get(963746954);
		this.ConfirmButton.UseVisualStyleBackColor = true;
		this.FileDialog.FileName = StringTable.Get(963746951);
		this.SlotLabel.AutoSize = true;
		this.SlotLabel.Location = new System.Drawing.Point(11, 6);
		this.SlotLabel.Name = StringTable.Get(963747049);
		this.SlotLabel.Size = new System.Drawing.Size(56, 13);
		this.SlotLabel.TabIndex = 2;
		this.SlotLabel.Text = StringTable.Get(963747044);
		this.NameLabel.AutoSize = true;
		this.NameLabel.Location = new System.Drawing.Point(11, 44);
		this.NameLabel.Name = StringTable.Get(963747061);
		this.NameLabel.Size = new System.Drawing.Size(60, 13);
		this.NameLabel.TabIndex = 3;
		this.NameLabel.Text = StringTable.Get(963747008);
		this.NameTextBox.Location = new System.Drawing.Point(73, 41);
		this.NameTextBox.Name = StringTable.Get(963747030);
		this.NameTextBox.Size = new System.Drawing.Size(157, 20);
		this.NameTextBox.TabIndex = 1;
		this.NotesLabel.AutoSize = true;
		this.NotesLabel.Location = new System.Drawing.Point(11, 73);
		this.NotesLabel.Name = StringTable.Get(963746877);
		this.NotesLabel.Size = new System.Drawing.Size(35, 13);
		this.NotesLabel.TabIndex = 5;
		this.NotesLabel.Text = StringTable.Get(963746830);
		this.NotesTextBox.Location = new System.Drawing.Point(73, 70);
		this.NotesTextBox.Multiline = true;
		this.NotesTextBox.Name = StringTable.Get(963746842);
		this.NotesTextBox.Size = new System.Drawing.Size(157, 94);
		this.NotesTextBox.TabIndex = 2;
		this.TrainerNameLabel.AutoSize = true;
		this.TrainerNameLabel.Location = new System.Drawing.Point(11, 173);
		this.TrainerNameLabel.Name = StringTable.Get(963746927);
		this.TrainerNameLabel.Size = new System.Drawing.Size(36, 13);
		this.TrainerNameLabel.TabIndex = 7;
		this.TrainerNameLabel.Text = StringTable.Get(963746942);
		this.TrainerNameTextBox.Location = new System.Drawing.Point(73, 170);
		this.TrainerNameTextBox.Name = StringTable.Get(963746889);
		this.TrainerNameTextBox.Size = new System.Drawing.Size(157, 20);
		this.TrainerNameTextBox.TabIndex = 3;
		this.TrainerIdTextBox.Location = new System.Drawing.Point(73, 196);
		this.TrainerIdTextBox.Name = StringTable.Get(963746906);
		this.TrainerIdTextBox.Size = new System.Drawing.Size(157, 20);
		this.TrainerIdTextBox.TabIndex = 4;
		this.TrainerIdLabel.AutoSize = true;
		this.TrainerIdLabel.Location = new System.Drawing.Point(11, 199);
		this.TrainerIdLabel.Name = StringTable.Get(963747241);
		this.TrainerIdLabel.Size = new System.Drawing.Size(48, 13);
		this.TrainerIdLabel.TabIndex = 9;
		this.TrainerIdLabel.Text = StringTable.Get(963747257);
		this.FileLabel.AutoSize = true;
		this.FileLabel.Location = new System.Drawing.Point(11, 15);
		this.FileLabel.Name = StringTable.Get(963747210);
		this.FileLabel.Size = new System.Drawing.Size(49, 13);
		this.FileLabel.TabIndex = 12;
		this.FileLabel.Text = StringTable.Get(963747205);
		this.FilePathTextBox.Location = new System.Drawing.Point(73, 12);
		this.FilePathTextBox.Name = StringTable.Get(963747222);
		this.FilePathTextBox.Size = new System.Drawing.Size(275, 20);
		this.FilePathTextBox.TabIndex = 0;
		this.VersionComboBox.FormattingEnabled = true;
		this.VersionComboBox.Location = new System.Drawing.Point(73, 30);
		this.VersionComboBox.Name = StringTable.Get(963747300);
		this.VersionComboBox.Size = new System.Drawing.Size(121, 21);
		this.VersionComboBox.TabIndex = 6;
		this.VersionLabel.AutoSize = true;
		this.VersionLabel.Location = new System.Drawing.Point(11, 33);
		this.VersionLabel.Name = StringTable.Get(963747272);
		this.VersionLabel.Size = new System.Drawing.Size(59, 13);
		this.VersionLabel.TabIndex = 15;
		this.VersionLabel.Text = StringTable.Get(963747291);
		this.CancelButton.Location = new System.Drawing.Point(273, 80);
		this.CancelButton.Name = StringTable.Get(963747114);
		this.CancelButton.Size = new System.Drawing.Size(75, 23);
		this.CancelButton.TabIndex = 8;
		this.CancelButton.Text = StringTable.Get(963747129);
		this.CancelButton.UseVisualStyleBackColor = true;
		this.BrowseButton.Location = new System.Drawing.Point(294, 39);
		this.BrowseButton.Name = StringTable.Get(963747124);
		this.BrowseButton.Size = new System.Drawing.Size(54, 22);
		this.BrowseButton.TabIndex = 9;
		this.BrowseButton.Text = StringTable.Get(963747096);
		this.BrowseButton.UseVisualStyleBackColor = true;
		this.OptionsPanel.Controls.Add(this.FlagCheckBox);
		this.OptionsPanel.Controls.Add(this.EntryComboBox);
		this.OptionsPanel.Controls.Add(this.ConfirmButton);
		this.OptionsPanel.Controls.Add(this.CancelButton);
		this.OptionsPanel.Controls.Add(this.SlotLabel);
		this.OptionsPanel.Controls.Add(this.VersionComboBox);
		this.OptionsPanel.Controls.Add(this.VersionLabel);
		this.OptionsPanel.Location = new System.Drawing.Point(0, 222);
		this.OptionsPanel.Name = StringTable.Get(963747179);
		this.OptionsPanel.Size = new System.Drawing.Size(348, 168);
		this.OptionsPanel.TabIndex = 17;
		this.FlagCheckBox.AutoSize = true;
		this.FlagCheckBox.Location = new System.Drawing.Point(73, 61);
		this.FlagCheckBox.Name = StringTable.Get(963747174);
		this.FlagCheckBox.Size = new System.Drawing.Size(64, 17);
		this.FlagCheckBox.TabIndex = 18;
		this.FlagCheckBox.Text = StringTable.Get(963747189);
		this.FlagCheckBox.UseVisualStyleBackColor = true;
		this.LoadButton.Location = new System.Drawing.Point(245, 170);
		this.LoadButton.Name = StringTable.Get(963747142);
		this.LoadButton.Size = new System.Drawing.Size(54, 22);
		this.LoadButton.TabIndex = 18;
		this.LoadButton.Text = StringTable.Get(963747496);
		this.LoadButton.UseVisualStyleBackColor = true;
		this.PreviewCheckBox.AutoSize = true;
		this.PreviewCheckBox.Location = new System.Drawing.Point(247, 198);
		this.PreviewCheckBox.Name = StringTable.Get(963747515);
		this.PreviewCheckBox.Size = new System.Drawing.Size(86, 17);
		this.PreviewCheckBox.TabIndex = 19;
		this.PreviewCheckBox.Text = StringTable.Get(963747458);
		this.PreviewCheckBox.UseVisualStyleBackColor = true;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(358, 399);
		ControlBox = false;
		this.Controls.Add(this.PreviewCheckBox);
		this.Controls.Add(this.OptionsPanel);
		this.Controls.Add(this.BrowseButton);
		this.Controls.Add(this.TrainerIdTextBox);
		this.Controls.Add(this.FilePathTextBox);
		this.Controls.Add(this.FileLabel);
		this.Controls.Add(this.TrainerIdLabel);
		this.Controls.Add(this.NotesTextBox);
		this.Controls.Add(this.TrainerNameTextBox);
		this.Controls.Add(this.NotesLabel);
		this.Controls.Add(this.NameTextBox);
		this.Controls.Add(this.TrainerNameLabel);
		this.Controls.Add(this.NameLabel);
		this.Controls.Add(this.LoadButton);
		this.Name = StringTable.Get(963747478);
		this.Text = StringTable.Get(963747478);
		this.OptionsPanel.ResumeLayout(false);
		this.OptionsPanel.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	internal ComboBox EntryComboBox
	{
		get
		{
			return _EntryComboBox;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = EntryComboBox_SelectedIndexChanged;
			if (_EntryComboBox != null)
			{
				_EntryComboBox.SelectedIndexChanged -= value2;
			}
			_EntryComboBox = value;
			if (_EntryComboBox != null)
			{
				_EntryComboBox.SelectedIndexChanged += value2;
			}
		}
	}

	internal Button ConfirmButton
	{
		get
		{
			return _ConfirmButton;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = ConfirmButton_Click;
			if (_ConfirmButton != null)
			{
				_ConfirmButton.Click -= value2;
			}
			_ConfirmButton = value;
			if (_ConfirmButton != null)
			{
				_ConfirmButton.Click += value2;
			}
		}
	}

	internal OpenFileDialog FileDialog
	{
		get
		{
			return _FileDialog;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_FileDialog = value;
		}
	}

	internal Label SlotLabel
	{
		get
		{
			return _SlotLabel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_SlotLabel = value;
		}
	}

	internal Label NameLabel
	{
		get
		{
			return _NameLabel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_NameLabel = value;
		}
	}

	internal TextBox NameTextBox
	{
		get
		{
			return _NameTextBox;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = NameTextBox_TextChanged;
			if (_NameTextBox != null)
			{
				_NameTextBox.TextChanged -= value2;
			}
			_NameTextBox = value;
			if (_NameTextBox != null)
			{
				_NameTextBox.TextChanged += value2;
			}
		}
	}

	internal Label NotesLabel
	{
		get
		{
			return _NotesLabel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_NotesLabel = value;
		}
	}

	internal TextBox NotesTextBox
	{
		get
		{
			return _NotesTextBox;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_NotesTextBox = value;
		}
	}

	internal Label TrainerNameLabel
	{
		get
		{
			return _TrainerNameLabel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_TrainerNameLabel = value;
		}
	}

	internal TextBox TrainerNameTextBox
	{
		get
		{
			return _TrainerNameTextBox;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_TrainerNameTextBox = value;
		}
	}

	internal TextBox TrainerIdTextBox
	{
		get
		{
			return _TrainerIdTextBox;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_TrainerIdTextBox = value;
		}
	}

	internal Label TrainerIdLabel
	{
		get
		{
			return _TrainerIdLabel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_TrainerIdLabel = value;
		}
	}

	internal Label FileLabel
	{
		get
		{
			return _FileLabel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_FileLabel = value;
		}
	}

	internal TextBox FilePathTextBox
	{
		get
		{
			return _FilePathTextBox;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = FilePathTextBox_TextChanged;
			EventHandler value3 = FilePathTextBox_DoubleClick;
			if (_FilePathTextBox != null)
			{
				_FilePathTextBox.TextChanged -= value2;
				_FilePathTextBox.DoubleClick -= value3;
			}
			_FilePathTextBox = value;
			if (_FilePathTextBox != null)
			{
				_FilePathTextBox.TextChanged += value2;
				_FilePathTextBox.DoubleClick += value3;
			}
		}
	}

	internal ComboBox VersionComboBox
	{
		get
		{
			return _VersionComboBox;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_VersionComboBox = value;
		}
	}

	internal Label VersionLabel
	{
		get
		{
			return _VersionLabel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_VersionLabel = value;
		}
	}

	internal new Button CancelButton
	{
		get
		{
			return _CancelButton;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = CancelButton_Click;
			if (_CancelButton != null)
			{
				_CancelButton.Click -= value2;
			}
			_CancelButton = value;
			if (_CancelButton != null)
			{
				_CancelButton.Click += value2;
			}
		}
	}

	internal Button BrowseButton
	{
		get
		{
			return _BrowseButton;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = BrowseButton_Click;
			if (_BrowseButton != null)
			{
				_BrowseButton.Click -= value2;
			}
			_BrowseButton = value;
			if (_BrowseButton != null)
			{
				_BrowseButton.Click += value2;
			}
		}
	}

	internal Panel OptionsPanel
	{
		get
		{
			return _OptionsPanel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_OptionsPanel = value;
		}
	}

	internal Button LoadButton
	{
		get
		{
			return _LoadButton;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = LoadButton_Click;
			if (_LoadButton != null)
			{
				_LoadButton.Click -= value2;
			}
			_LoadButton = value;
			if (_LoadButton != null)
			{
				_LoadButton.Click += value2;
			}
		}
	}

	internal CheckBox FlagCheckBox
	{
		get
		{
			return _FlagCheckBox;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_FlagCheckBox = value;
		}
	}

	internal CheckBox PreviewCheckBox
	{
		get
		{
			return _PreviewCheckBox;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_PreviewCheckBox = value;
		}
	}

	public SaveImportForm()
	{
		base.Load += ImportCalibrationDataForm_Load;
		InitializeComponent();
	}

	private void ImportCalibrationDataForm_Load(object sender, EventArgs e)
	{
		Text = StringTable.Get(963745967);
		TopMost = true;
		Location = AppHost.Forms.GetMainForm().Location;
		int num = 1;
		byte b = DataAccess.CodeTable.FormatVersion;
		for (int index = num; index <= b; index++)
		{
			if (!DataAccess.CodeTable.Skips[index - 1])
			{
				EntryComboBox.Items.Add(DataAccess.CodeTable.Labels[index - 1]);
			}
		}
		EntryComboBox.SelectedIndex = 0;
		VersionComboBox.Items.Add(StringTable.Get(963747556));
		VersionComboBox.Items.Add(StringTable.Get(963745932));
		VersionComboBox.SelectedIndex = 1;
		if (DataAccess.ItemLimit == -1)
		{
			OptionsPanel.Top = 222;
			base.Height = 437;
		}
		else
		{
			OptionsPanel.Top = 67;
			base.Height = 283;
		}
		FlagCheckBox.Checked = false;
		FlagCheckBox.Enabled = false;
		DataAccess.BatchSize = 0;
		ConfirmButton.Enabled = false;
	}

	private int GetCalibrationIndex(int cal)
	{
		int num = cal;
		int num2 = 1;
		byte index = DataAccess.CodeTable.FormatVersion;

		for (int i = num2; i <= index; i++)
		{
			if (DataAccess.CodeTable.Skips[i - 1])
			{
				num++;
			}
			else if (num == i - 1)
			{
				break;
			}
		}
		return num;
	}

	private void UpdateConfirmButton()
	{
		ConfirmButton.Enabled = false;
		if (NameTextBox.Text == string.Empty)
		{
			return;
		}
		if (FilePathTextBox.Text == string.Empty)
		{
			return;
		}
		ConfirmButton.Enabled = true;
	}

	private void ConfirmButton_Click(object sender, EventArgs e)
	{
		if (NameTextBox.Text == string.Empty)
		{
			Interaction.MsgBox(StringTable.Get(963747570), Microsoft.VisualBasic.MsgBoxStyle.OkOnly, StringTable.Get(963745967));
			return;
		}
		if (NameTextBox.Text.Length > 31)
		{
			Interaction.MsgBox(StringTable.Get(963747540), Microsoft.VisualBasic.MsgBoxStyle.OkOnly, StringTable.Get(963745967));
			return;
		}
		string text = FilePathTextBox.Text;
		text = System.IO.Path.GetFileName(text);
		if (text.Length > 54)
		{
			Interaction.MsgBox(StringTable.Get(963747354) + Conversions.ToString(55) + StringTable.Get(963747455), Microsoft.VisualBasic.MsgBoxStyle.OkOnly, StringTable.Get(963745967));
			return;
		}
		if (!DataAccess.ValidateFile(FilePathTextBox.Text, DataAccess.CodeTable.PayloadBytes[GetCalibrationIndex(EntryComboBox.SelectedIndex)], FlagCheckBox.Checked))
		{
			return;
		}
		DataAccess.BatchSize = 0;
		if (PreviewCheckBox.Checked)
		{
			AppHost.Forms.qy().lt = FilePathTextBox.Text;
			AppHost.Forms.qy().lu = TrainerNameTextBox.Text;
			AppHost.Forms.qy().lv = string.Empty;
			AppHost.Forms.qy().Show();
			while (DataAccess.BatchSize == 0)
			{
				Application.DoEvents();
			}
		}
		DataAccess.ItemLimit = GetCalibrationIndex(EntryComboBox.SelectedIndex);
		DataAccess.CurrentUser.jt = NameTextBox.Text;
		DataAccess.CurrentUser.jv = FilePathTextBox.Text;
		DataAccess.CurrentUser.jx = TrainerNameTextBox.Text;
		DataAccess.CurrentUser.jy = TrainerIdTextBox.Text;
		DataAccess.CurrentUser.ju = NotesTextBox.Text;
		DataAccess.CurrentUser.jw = VersionComboBox.Items[VersionComboBox.SelectedIndex].ToString();
		if (FlagCheckBox.Checked)
		{
			DataAccess.CurrentUser.jz = true;
		}
		else
		{
			DataAccess.CurrentUser.jz = false;
		}
		Close();
	}

	private void BrowseForFile()
	{
		FileDialog.Title = Conversions.ToString(StringTable.Get(963747402) + FileDialog.InitialDirectory == Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
		FileDialog.Filter = StringTable.Get(963747408);
		FileDialog.FileName = string.Empty;
		FileDialog.CheckFileExists = true;
		FileDialog.RestoreDirectory = true;
		FileDialog.ShowDialog();
		FilePathTextBox.Text = FileDialog.FileName;
	}

	private void FilePathTextBox_DoubleClick(object sender, EventArgs e)
	{
		BrowseForFile();
	}

	private void CancelButton_Click(object sender, EventArgs e)
	{
		DataAccess.ItemLimit = 255;
		Close();
	}

	private void BrowseButton_Click(object sender, EventArgs e)
	{
		BrowseForFile();
	}

	private void FilePathTextBox_TextChanged(object sender, EventArgs e)
	{
		UpdateConfirmButton();
	}

	private void NameTextBox_TextChanged(object sender, EventArgs e)
	{
		UpdateConfirmButton();
	}

	private void LoadButton_Click(object sender, EventArgs e)
	{
		string text = string.Empty;
		if (System.IO.File.Exists(FilePathTextBox.Text) && DataAccess.CodeTable.CheckOffsets[GetCalibrationIndex(EntryComboBox.SelectedIndex)] != 0)
		{
			DataAccess.FileLength = FileSystem.FileLen(FilePathTextBox.Text);
			DataAccess.FileBuffer = new byte[checked((int)DataAccess.FileLength + 1)];
			DataAccess.FileBuffer = System.IO.File.ReadAllBytes(FilePathTextBox.Text);
			int offset = DataAccess.CodeTable.CheckOffsets[GetCalibrationIndex(EntryComboBox.SelectedIndex)];
			int num = 1;
			do
			{
				if (DataAccess.FileBuffer[offset] >= 32 & DataAccess.FileBuffer[offset] <= 127)
				{
					text += Conversions.ToString(Strings.Chr(DataAccess.FileBuffer[offset]));
				}
				offset = checked(offset + 1);
				num = checked(num + 1);
			}
			while (num <= 7);
			DataAccess.FileBuffer = new byte[2];
			if (Enumerable.Count(text) == 7)
			{
				if (DataAccess.CodeTable.Flags[GetCalibrationIndex(EntryComboBox.SelectedIndex)])
				{
					TrainerIdTextBox.Text = text;
				}
				else
				{
					TrainerNameTextBox.Text = text;
				}
			}
		}
	}

	private void EntryComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (DataAccess.CodeTable.PrefixShifts[GetCalibrationIndex(EntryComboBox.SelectedIndex)] == 0 & DataAccess.CodeTable.SuffixShifts[GetCalibrationIndex(EntryComboBox.SelectedIndex)] == 0)
		{
			FlagCheckBox.Checked = false;
			FlagCheckBox.Enabled = false;
		}
		else
		{
			FlagCheckBox.Checked = true;
			FlagCheckBox.Enabled = true;
		}
		if (DataAccess.CodeTable.ValidationMode[GetCalibrationIndex(EntryComboBox.SelectedIndex)] == 1)
		{
			PreviewCheckBox.Enabled = true;
			return;
		}
		PreviewCheckBox.Enabled = false;
		PreviewCheckBox.Checked = false;
	}

	private IContainer components;

	private ComboBox _EntryComboBox;

	private Button _ConfirmButton;

	private OpenFileDialog _FileDialog;

	private Label _SlotLabel;

	private Label _NameLabel;

	private TextBox _NameTextBox;

	private Label _NotesLabel;

	private TextBox _NotesTextBox;

	private Label _TrainerNameLabel;

	private TextBox _TrainerNameTextBox;

	private TextBox _TrainerIdTextBox;

	private Label _TrainerIdLabel;

	private Label _FileLabel;

	private TextBox _FilePathTextBox;

	private ComboBox _VersionComboBox;

	private Label _VersionLabel;

	private Button _CancelButton;

	private Button _BrowseButton;

	private Panel _OptionsPanel;

	private CheckBox _FlagCheckBox;

	private Button _LoadButton;

	private CheckBox _PreviewCheckBox;
}
