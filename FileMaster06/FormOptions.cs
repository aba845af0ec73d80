/*
 * Edits settings kept by the owning FileMasterForm, along with the editor table in the launch
 * folder. The constructor copies the owner's folders and flags into the controls and loads that
 * table. Add and Remove change only the in-memory DataSet and refill the list. Nothing reaches the
 * owner or the disk until OK is clicked, and Cancel just closes.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace FileMaster06
{
	/// <summary>
	/// The options: export and import folders, auto-compress and auto-hash on import, and the editor
	/// associated with each extension (LaunchDir\Editors.xml). OK stores them in the owner and the file.
	/// </summary>
	public class FormOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelExport;
		private System.Windows.Forms.TextBox textExport;
		private System.Windows.Forms.Label labelImport;
		private System.Windows.Forms.TextBox textImport;
		private System.Windows.Forms.CheckBox checkCompress;
		private System.Windows.Forms.CheckBox checkHash;
		private System.Windows.Forms.GroupBox groupEditors;
		private System.Windows.Forms.ListBox listEditors;
		private System.Windows.Forms.TextBox textExtension;
		private System.Windows.Forms.TextBox textEditor;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		private FileMasterForm m_Owner;
		private DataSet m_Editors;

		public FormOptions(FileMasterForm owner)
		{
			InitializeComponent();
			m_Owner = owner;
			textExport.Text = owner.ExportFolder;
			textImport.Text = owner.ImportFolder;
			checkCompress.Checked = owner.AutoCompressOption;
			checkHash.Checked = owner.AutoHashOption;
			m_Editors = new DataSet();
			// The schema is read before the data so that the Edit table has its defined columns
			// before rows are loaded.
			m_Editors.ReadXmlSchema(owner.LaunchDir + @"\Editors.xsd");
			m_Editors.ReadXml(owner.LaunchDir + @"\Editors.xml");
			ListEditors();
		}

		private void ListEditors()
		{
			listEditors.Items.Clear();
			// Adds one item per row, in table order, so a list index equals a row index;
			// buttonRemove_Click relies on this.
			foreach (DataRow row in m_Editors.Tables["Edit"].Rows)
				listEditors.Items.Add(row[0] + "  " + row[1]);
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// An entry needs both an extension and a program; if either box is empty, nothing is
			// added.
			if (textExtension.Text == "" || textEditor.Text == "")
				return;
			m_Editors.Tables["Edit"].Rows.Add(new object[] { textExtension.Text, textEditor.Text });
			ListEditors();
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is chosen, so Remove without a selection does
			// nothing.
			if (listEditors.SelectedIndex < 0)
				return;
			m_Editors.Tables["Edit"].Rows.RemoveAt(listEditors.SelectedIndex);
			ListEditors();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			m_Owner.ExportFolder = textExport.Text;
			m_Owner.ImportFolder = textImport.Text;
			m_Owner.AutoCompressOption = checkCompress.Checked;
			m_Owner.AutoHashOption = checkHash.Checked;
			// Rewrites the editor file whole from the DataSet, including every row added or
			// removed while the dialog was open.
			m_Editors.WriteXml(m_Owner.LaunchDir + @"\Editors.xml");
		}

		private void InitializeComponent()
		{
			this.labelExport = new System.Windows.Forms.Label();
			this.textExport = new System.Windows.Forms.TextBox();
			this.labelImport = new System.Windows.Forms.Label();
			this.textImport = new System.Windows.Forms.TextBox();
			this.checkCompress = new System.Windows.Forms.CheckBox();
			this.checkHash = new System.Windows.Forms.CheckBox();
			this.groupEditors = new System.Windows.Forms.GroupBox();
			this.listEditors = new System.Windows.Forms.ListBox();
			this.textExtension = new System.Windows.Forms.TextBox();
			this.textEditor = new System.Windows.Forms.TextBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupEditors.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelExport
			// 
			this.labelExport.Location = new System.Drawing.Point(8, 12);
			this.labelExport.Name = "labelExport";
			this.labelExport.Size = new System.Drawing.Size(88, 16);
			this.labelExport.Text = "Export folder";
			// 
			// textExport
			// 
			this.textExport.Location = new System.Drawing.Point(100, 8);
			this.textExport.Name = "textExport";
			this.textExport.Size = new System.Drawing.Size(300, 20);
			this.textExport.TabIndex = 0;
			// 
			// labelImport
			// 
			this.labelImport.Location = new System.Drawing.Point(8, 40);
			this.labelImport.Name = "labelImport";
			this.labelImport.Size = new System.Drawing.Size(88, 16);
			this.labelImport.Text = "Import folder";
			// 
			// textImport
			// 
			this.textImport.Location = new System.Drawing.Point(100, 36);
			this.textImport.Name = "textImport";
			this.textImport.Size = new System.Drawing.Size(300, 20);
			this.textImport.TabIndex = 1;
			// 
			// checkCompress
			// 
			this.checkCompress.Location = new System.Drawing.Point(8, 64);
			this.checkCompress.Name = "checkCompress";
			this.checkCompress.Size = new System.Drawing.Size(190, 20);
			this.checkCompress.TabIndex = 2;
			this.checkCompress.Text = "Compress imported files";
			// 
			// checkHash
			// 
			this.checkHash.Location = new System.Drawing.Point(210, 64);
			this.checkHash.Name = "checkHash";
			this.checkHash.Size = new System.Drawing.Size(190, 20);
			this.checkHash.TabIndex = 3;
			this.checkHash.Text = "Hash imported fsh files";
			// 
			// groupEditors
			// 
			this.groupEditors.Controls.Add(this.listEditors);
			this.groupEditors.Controls.Add(this.textExtension);
			this.groupEditors.Controls.Add(this.textEditor);
			this.groupEditors.Controls.Add(this.buttonAdd);
			this.groupEditors.Controls.Add(this.buttonRemove);
			this.groupEditors.Location = new System.Drawing.Point(8, 92);
			this.groupEditors.Name = "groupEditors";
			this.groupEditors.Size = new System.Drawing.Size(392, 160);
			this.groupEditors.TabIndex = 4;
			this.groupEditors.TabStop = false;
			this.groupEditors.Text = "Editors (extension, program)";
			// 
			// listEditors
			// 
			this.listEditors.Location = new System.Drawing.Point(8, 20);
			this.listEditors.Name = "listEditors";
			this.listEditors.Size = new System.Drawing.Size(376, 82);
			this.listEditors.TabIndex = 0;
			// 
			// textExtension
			// 
			this.textExtension.Location = new System.Drawing.Point(8, 108);
			this.textExtension.Name = "textExtension";
			this.textExtension.Size = new System.Drawing.Size(60, 20);
			this.textExtension.TabIndex = 1;
			// 
			// textEditor
			// 
			this.textEditor.Location = new System.Drawing.Point(72, 108);
			this.textEditor.Name = "textEditor";
			this.textEditor.Size = new System.Drawing.Size(312, 20);
			this.textEditor.TabIndex = 2;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(8, 132);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(76, 22);
			this.buttonAdd.TabIndex = 3;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(90, 132);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(76, 22);
			this.buttonRemove.TabIndex = 4;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(244, 260);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(76, 24);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(324, 260);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(76, 24);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormOptions
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(408, 292);
			this.Controls.Add(this.labelExport);
			this.Controls.Add(this.textExport);
			this.Controls.Add(this.labelImport);
			this.Controls.Add(this.textImport);
			this.Controls.Add(this.checkCompress);
			this.Controls.Add(this.checkHash);
			this.Controls.Add(this.groupEditors);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.groupEditors.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
