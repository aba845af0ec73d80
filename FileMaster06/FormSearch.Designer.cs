namespace FileMaster06
{
	partial class FormSearch
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSearch));
			this.labelFileName = new System.Windows.Forms.Label();
			this.textFilename = new System.Windows.Forms.TextBox();
			this.groupSearchIn = new System.Windows.Forms.GroupBox();
			this.radioBigOnly = new System.Windows.Forms.RadioButton();
			this.radioFileOnly = new System.Windows.Forms.RadioButton();
			this.radioFileAndBig = new System.Windows.Forms.RadioButton();
			this.textStart = new System.Windows.Forms.TextBox();
			this.labelStart = new System.Windows.Forms.Label();
			this.buttonStart = new System.Windows.Forms.Button();
			this.listFound = new System.Windows.Forms.ListView();
			this.columnFile = new System.Windows.Forms.ColumnHeader();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.checkSubdir = new System.Windows.Forms.CheckBox();
			this.groupSearchIn.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelFileName
			// 
			this.labelFileName.Location = new System.Drawing.Point(16, 48);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(64, 16);
			this.labelFileName.TabIndex = 0;
			this.labelFileName.Text = "File name";
			this.labelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textFilename
			// 
			this.textFilename.Location = new System.Drawing.Point(96, 48);
			this.textFilename.Name = "textFilename";
			this.textFilename.Size = new System.Drawing.Size(312, 20);
			this.textFilename.TabIndex = 1;
			this.textFilename.Text = "";
			// 
			// groupSearchIn
			// 
			this.groupSearchIn.Controls.Add(this.radioBigOnly);
			this.groupSearchIn.Controls.Add(this.radioFileOnly);
			this.groupSearchIn.Controls.Add(this.radioFileAndBig);
			this.groupSearchIn.Location = new System.Drawing.Point(496, 8);
			this.groupSearchIn.Name = "groupSearchIn";
			this.groupSearchIn.Size = new System.Drawing.Size(104, 72);
			this.groupSearchIn.TabIndex = 5;
			this.groupSearchIn.TabStop = false;
			this.groupSearchIn.Text = "Search in";
			// 
			// radioBigOnly
			// 
			this.radioBigOnly.Location = new System.Drawing.Point(8, 48);
			this.radioBigOnly.Name = "radioBigOnly";
			this.radioBigOnly.Size = new System.Drawing.Size(112, 16);
			this.radioBigOnly.TabIndex = 1;
			this.radioBigOnly.Text = "Big only";
			// 
			// radioFileOnly
			// 
			this.radioFileOnly.Location = new System.Drawing.Point(8, 32);
			this.radioFileOnly.Name = "radioFileOnly";
			this.radioFileOnly.Size = new System.Drawing.Size(112, 16);
			this.radioFileOnly.TabIndex = 0;
			this.radioFileOnly.Text = "Folder only";
			// 
			// radioFileAndBig
			// 
			this.radioFileAndBig.Checked = true;
			this.radioFileAndBig.Location = new System.Drawing.Point(8, 16);
			this.radioFileAndBig.Name = "radioFileAndBig";
			this.radioFileAndBig.Size = new System.Drawing.Size(112, 16);
			this.radioFileAndBig.TabIndex = 2;
			this.radioFileAndBig.TabStop = true;
			this.radioFileAndBig.Text = "Folder and Big";
			// 
			// textStart
			// 
			this.textStart.Location = new System.Drawing.Point(96, 16);
			this.textStart.Name = "textStart";
			this.textStart.Size = new System.Drawing.Size(312, 20);
			this.textStart.TabIndex = 7;
			this.textStart.Text = "";
			// 
			// labelStart
			// 
			this.labelStart.Location = new System.Drawing.Point(16, 24);
			this.labelStart.Name = "labelStart";
			this.labelStart.Size = new System.Drawing.Size(112, 16);
			this.labelStart.TabIndex = 6;
			this.labelStart.Text = "Start search";
			this.labelStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonStart
			// 
			this.buttonStart.Location = new System.Drawing.Point(416, 48);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(72, 23);
			this.buttonStart.TabIndex = 9;
			this.buttonStart.Text = "Start";
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// listFound
			// 
			this.listFound.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnFile});
			this.listFound.FullRowSelect = true;
			this.listFound.GridLines = true;
			this.listFound.Location = new System.Drawing.Point(8, 88);
			this.listFound.MultiSelect = false;
			this.listFound.Name = "listFound";
			this.listFound.Size = new System.Drawing.Size(592, 200);
			this.listFound.TabIndex = 11;
			this.listFound.View = System.Windows.Forms.View.Details;
			this.listFound.DoubleClick += new System.EventHandler(this.listFound_DoubleClick);
			// 
			// columnFile
			// 
			this.columnFile.Text = "File";
			this.columnFile.Width = 587;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(80, 304);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 12;
			this.buttonOK.Text = "OK";
			this.buttonOK.Visible = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(264, 304);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "Exit";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 336);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(608, 22);
			this.statusBar.TabIndex = 14;
			this.statusBar.Text = "Ready";
			// 
			// checkSubdir
			// 
			this.checkSubdir.Location = new System.Drawing.Point(416, 16);
			this.checkSubdir.Name = "checkSubdir";
			this.checkSubdir.Size = new System.Drawing.Size(80, 24);
			this.checkSubdir.TabIndex = 15;
			this.checkSubdir.Text = "search subfolders";
			// 
			// FormSearch
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(608, 358);
			this.Controls.Add(this.checkSubdir);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.listFound);
			this.Controls.Add(this.groupSearchIn);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.textStart);
			this.Controls.Add(this.textFilename);
			this.Controls.Add(this.labelStart);
			this.Controls.Add(this.labelFileName);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormSearch";
			this.Text = "File Search";
			this.groupSearchIn.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
