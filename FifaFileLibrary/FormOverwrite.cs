/*
 * Modal dialog whose buttons each close it with their own DialogResult, with Enter choosing Yes
 * and Escape choosing Cancel.
 */
using System;
using System.Windows.Forms;

namespace FifaFileLibrary
{
	/// <summary>
	/// Asks whether a file that already exists is overwritten. The result: OK yes to all, Yes this
	/// one, No not this one, Ignore no to all, Cancel stop.
	/// </summary>
	public class FormOverwrite : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Button buttonYesToAll;
		private System.Windows.Forms.Button buttonYes;
		private System.Windows.Forms.Button buttonNo;
		private System.Windows.Forms.Button buttonNoToAll;
		private System.Windows.Forms.Button buttonCancel;

		public FormOverwrite(string fileName)
		{
			InitializeComponent();
			// This runs after InitializeComponent because that call creates the label, and the
			// field is null until then.
			labelMessage.Text = fileName + " already exists. Overwrite it?";
		}

		private void InitializeComponent()
		{
			this.labelMessage = new System.Windows.Forms.Label();
			this.buttonYesToAll = new System.Windows.Forms.Button();
			this.buttonYes = new System.Windows.Forms.Button();
			this.buttonNo = new System.Windows.Forms.Button();
			this.buttonNoToAll = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 12);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(400, 32);
			this.labelMessage.TabIndex = 0;
			// 
			// buttonYesToAll
			// 
			this.buttonYesToAll.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonYesToAll.Location = new System.Drawing.Point(12, 52);
			this.buttonYesToAll.Name = "buttonYesToAll";
			this.buttonYesToAll.Size = new System.Drawing.Size(76, 24);
			this.buttonYesToAll.TabIndex = 1;
			this.buttonYesToAll.Text = "Yes to all";
			// 
			// buttonYes
			// 
			this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonYes.Location = new System.Drawing.Point(94, 52);
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.Size = new System.Drawing.Size(76, 24);
			this.buttonYes.TabIndex = 2;
			this.buttonYes.Text = "Yes";
			// 
			// buttonNo
			// 
			this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonNo.Location = new System.Drawing.Point(176, 52);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(76, 24);
			this.buttonNo.TabIndex = 3;
			this.buttonNo.Text = "No";
			// 
			// buttonNoToAll
			// 
			this.buttonNoToAll.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.buttonNoToAll.Location = new System.Drawing.Point(258, 52);
			this.buttonNoToAll.Name = "buttonNoToAll";
			this.buttonNoToAll.Size = new System.Drawing.Size(76, 24);
			this.buttonNoToAll.TabIndex = 4;
			this.buttonNoToAll.Text = "No to all";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(340, 52);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(76, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormOverwrite
			// 
			this.AcceptButton = this.buttonYes;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(428, 88);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.buttonYesToAll);
			this.Controls.Add(this.buttonYes);
			this.Controls.Add(this.buttonNo);
			this.Controls.Add(this.buttonNoToAll);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOverwrite";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Overwrite";
			this.ResumeLayout(false);
		}
	}
}
