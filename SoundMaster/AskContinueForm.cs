/*
 * A fixed modal dialog shows the caller's warning. Enter and Escape both pick No, so going on
 * needs an explicit click on Yes.
 */
using System;
using System.Windows.Forms;

namespace SoundMaster
{
	/// <summary>
	/// Shows a warning and asks whether to go on: Yes or No.
	/// </summary>
	public class AskContinueForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Button buttonYes;
		private System.Windows.Forms.Button buttonNo;

		public AskContinueForm(string message)
		{
			InitializeComponent();
			// The text is set after InitializeComponent, because the label only exists once that
			// call has run.
			labelMessage.Text = message;
		}

		private void InitializeComponent()
		{
			this.labelMessage = new System.Windows.Forms.Label();
			this.buttonYes = new System.Windows.Forms.Button();
			this.buttonNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 12);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(360, 64);
			this.labelMessage.TabIndex = 0;
			// 
			// buttonYes
			// 
			this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonYes.Location = new System.Drawing.Point(214, 84);
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.Size = new System.Drawing.Size(76, 24);
			this.buttonYes.TabIndex = 1;
			this.buttonYes.Text = "Yes";
			// 
			// buttonNo
			// 
			this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonNo.Location = new System.Drawing.Point(296, 84);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(76, 24);
			this.buttonNo.TabIndex = 2;
			this.buttonNo.Text = "No";
			// 
			// AskContinueForm
			// 
			this.AcceptButton = this.buttonNo;
			this.CancelButton = this.buttonNo;
			this.ClientSize = new System.Drawing.Size(384, 120);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.buttonYes);
			this.Controls.Add(this.buttonNo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AskContinueForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sound Master 06";
			this.ResumeLayout(false);
		}
	}
}
