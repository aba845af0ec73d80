/*
 * Fills public text boxes with the four names of the owner's current tournament. Nothing here
 * writes back, so an edit takes effect only if the caller reads the boxes after OK.
 */
using System;
using System.Windows.Forms;

namespace TournamentMaster
{
	/// <summary>
	/// Edits the four names of the current tournament.
	/// </summary>
	public class FormRenameTrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelShortName;
		public System.Windows.Forms.TextBox textShortName;
		private System.Windows.Forms.Label labelLongName;
		public System.Windows.Forms.TextBox textLongName;
		private System.Windows.Forms.Label labelCountryName;
		public System.Windows.Forms.TextBox textCountryName;
		private System.Windows.Forms.Label labelAreaName;
		public System.Windows.Forms.TextBox textAreaName;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public FormRenameTrm(TrmMasterForm owner)
		{
			InitializeComponent();
			// The names are copied once; the form keeps no reference to the tournament.
			Tournament tournament = owner.m_CurrentTournament;
			textShortName.Text = tournament.m_ShortName;
			textLongName.Text = tournament.m_LongName;
			textCountryName.Text = tournament.m_CountryName;
			textAreaName.Text = tournament.m_AreaName;
		}

		private void InitializeComponent()
		{
			this.labelShortName = new System.Windows.Forms.Label();
			this.textShortName = new System.Windows.Forms.TextBox();
			this.labelLongName = new System.Windows.Forms.Label();
			this.textLongName = new System.Windows.Forms.TextBox();
			this.labelCountryName = new System.Windows.Forms.Label();
			this.textCountryName = new System.Windows.Forms.TextBox();
			this.labelAreaName = new System.Windows.Forms.Label();
			this.textAreaName = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelShortName
			// 
			this.labelShortName.Location = new System.Drawing.Point(8, 12);
			this.labelShortName.Name = "labelShortName";
			this.labelShortName.Size = new System.Drawing.Size(96, 16);
			this.labelShortName.Text = "Short name";
			// 
			// textShortName
			// 
			this.textShortName.Location = new System.Drawing.Point(108, 8);
			this.textShortName.Name = "textShortName";
			this.textShortName.Size = new System.Drawing.Size(260, 20);
			this.textShortName.TabIndex = 0;
			// 
			// labelLongName
			// 
			this.labelLongName.Location = new System.Drawing.Point(8, 40);
			this.labelLongName.Name = "labelLongName";
			this.labelLongName.Size = new System.Drawing.Size(96, 16);
			this.labelLongName.Text = "Long name";
			// 
			// textLongName
			// 
			this.textLongName.Location = new System.Drawing.Point(108, 36);
			this.textLongName.Name = "textLongName";
			this.textLongName.Size = new System.Drawing.Size(260, 20);
			this.textLongName.TabIndex = 1;
			// 
			// labelCountryName
			// 
			this.labelCountryName.Location = new System.Drawing.Point(8, 68);
			this.labelCountryName.Name = "labelCountryName";
			this.labelCountryName.Size = new System.Drawing.Size(96, 16);
			this.labelCountryName.Text = "Country name";
			// 
			// textCountryName
			// 
			this.textCountryName.Location = new System.Drawing.Point(108, 64);
			this.textCountryName.Name = "textCountryName";
			this.textCountryName.Size = new System.Drawing.Size(260, 20);
			this.textCountryName.TabIndex = 2;
			// 
			// labelAreaName
			// 
			this.labelAreaName.Location = new System.Drawing.Point(8, 96);
			this.labelAreaName.Name = "labelAreaName";
			this.labelAreaName.Size = new System.Drawing.Size(96, 16);
			this.labelAreaName.Text = "Area name";
			// 
			// textAreaName
			// 
			this.textAreaName.Location = new System.Drawing.Point(108, 92);
			this.textAreaName.Name = "textAreaName";
			this.textAreaName.Size = new System.Drawing.Size(260, 20);
			this.textAreaName.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(212, 120);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(76, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(292, 120);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(76, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormRenameTrm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(376, 152);
			this.Controls.Add(this.labelShortName);
			this.Controls.Add(this.textShortName);
			this.Controls.Add(this.labelLongName);
			this.Controls.Add(this.textLongName);
			this.Controls.Add(this.labelCountryName);
			this.Controls.Add(this.textCountryName);
			this.Controls.Add(this.labelAreaName);
			this.Controls.Add(this.textAreaName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRenameTrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tournament names";
			this.ResumeLayout(false);
		}
	}
}
